/*
 * Runs the in-game shop's six slots. Slots 1 to 3 hold offered items, taken from tamer-specific
 * ids for the tamer and by store position otherwise; slot 4 holds armor for the current armor
 * level, slot 5 food and slot 6 exit. Mouse clicks and the doLeft, doRight and doAction navigation
 * all go through clickSlot. The first click on an item shows its info, and a second click on the
 * same item buys it or leaves the shop. Update runs two countdowns: one clears a failed purchase,
 * and the other re-enables UI 30 frames after showItems. Update also treats Escape as exit.
 */
using UnityEngine;

public class StoreView : AbstractView
{
	private PlayerModel player;
	private Transform cursor;
	
	/// <summary>
	/// Slot number 1 to 6, parsed from slot names of the form "slotN"; navigation wraps within this
	/// range.
	/// </summary>
	private int selectedBtn = 1;
	/// <summary>
	/// Item picked by the previous click; a second click on the same item confirms it.
	/// </summary>
	private Item selectedItem = null;
	/// <summary>
	/// Frames left until a failed purchase is cleared; -1 means idle.
	/// </summary>
	private int cantBuyTimer = -1;
	/// <summary>
	/// Frames left until UI input is re-enabled; showItems resets it to 30.
	/// </summary>
	private int guiEnable = 30;
	
	void Start ()
	{}
	
	private void changeIcon(int i, Item item)
	{
		// An item with an empty icon name is drawn with the sold-out sprite.
		string icon = (item.icon == string.Empty) ? "merchant_slot_icon_soldout" : item.icon;
		Transform t = transform.FindChild("slot" + i);
		t.gameObject.GetComponent<CustomButton>().item = item;
		setSprite(t, icon);
	}
	
	private void setSprite(Transform btn, string icon)
	{
		tk2dSlicedSprite tk2d = btn.FindChild("ButtonGraphic").gameObject.GetComponent<tk2dSlicedSprite>();
		tk2d.SetSprite(icon);
		// Restores the full alpha that a failed purchase may have dimmed.
		tk2d.color = new Color(1f, 1f, 1f, 1f);
	}
	
	public void showItems()
	{	
		guiEnable = 30;
		
		SoundManager.PlayLoopSound(SoundManager.GameAudio.gameShop, true, false);
		cursor = transform.FindChild("cursor");
		selectedBtn = 1;
		selectedItem = null;
		player = GameModel.GetInstance().player;
		StoreModel store = GameModel.GetInstance().store;
		
		if (Game.player == "tamer")
		{
			int[] tamerItemsGood = store.getTamerItems();
			changeIcon(1, store.getItemById(tamerItemsGood[0]));
			changeIcon(2, store.getItemById(tamerItemsGood[1]));
			changeIcon(3, store.getItemById(tamerItemsGood[2]));
		}
		else
		{
			changeIcon(1, store.getItemForStore(1));
			changeIcon(2, store.getItemForStore(2));
			changeIcon(3, store.getItemForStore(3));
		}
	
		changeIcon(4, store.getArmorItem(Game.playerControl().getArmorLevel()));
		changeIcon(5, store.getFoodItem());
		changeIcon(6, store.getExitItem());
		
		// Selects slot 1 with nothing preselected, so the first item's info shows and nothing is
		// bought.
		doAction();
	}
	
	
	private void exit()
	{
		SoundManager.PlaySound(SoundManager.GameAudio.shopExit);
		FindObjectOfType<GUIManager>().closeStore();
		SoundManager.PlayLoopSound(SoundManager.GameAudio.bgSound, false, true);
		GUIManager.isStoreOpened = false;
	}
	
	private void clickSlot(tk2dUIItem btn)
	{
		// Substring(4) skips "slot"; if the rest doesn't parse, TryParse sets selectedBtn to 0.
		int.TryParse(btn.gameObject.name.Substring(4), out selectedBtn);
		Item item = btn.gameObject.GetComponent<CustomButton>().item;

		//move cursor
		Vector3 temp = btn.transform.position;
		temp.y -= 0.1f;
		cursor.position = temp;

		cantBuyTimer = -1;
		
		if (item != null)
		{
			// Compares references, so only a repeat click on the same item confirms.
			if (selectedItem == item)
			{
				if (item.id == StoreModel.EXIT)
				{
					//set action to leave
					exit();
				}
				
				else
				{
					// Re-parses the single digit after "slot", which relies on the names slot1 to
					// slot6.
					selectedBtn = int.Parse(btn.gameObject.name.Substring(4, 1));
					if (player.creditGoldAndOrb(item))
					{
						// buy is called only after creditGoldAndOrb succeeds and only for an item
						// with a positive cost.
						if (item.cost > 0)
						{
							SoundManager.PlaySound(SoundManager.GameAudio.shopBuy);
							Game.playerControl().buy(item);
							// A bought item other than food is marked sold, and its slot then
							// shows the store's sold item.
							if (item.id != StoreModel.FOOD)
							{
								selectedItem = null;
								item.sold = true;
								btn.gameObject.GetComponent<CustomButton>().item = null;
								changeIcon(selectedBtn, GameModel.GetInstance().store.getSoldItem());
								updateInfo(GameModel.GetInstance().store.getSoldItem());
							}
							else
							{
								// Food stays on sale and costs more after each purchase: knave +10
								// up to 100, archer +15 up to 200, others +5 up to 100; an archer
								// at 190 pays 200 next.
								if (Game.player == "knave")
									item.cost = Mathf.Clamp(item.cost + 10, 0, 100);
								else if (Game.player == "archer")
									item.cost = Mathf.Clamp(item.cost + 15, 0, 200);
								else
									item.cost = Mathf.Clamp(item.cost + 5, 0, 100);
								btn.gameObject.GetComponent<CustomButton>().item = null;
								changeIcon(selectedBtn, GameModel.GetInstance().store.getFoodItem());
								updateInfo(GameModel.GetInstance().store.getFoodItem());
							}
							
						}
					}
					else
					{
						updateText("name", string.Empty);
						updateText("description", locale.textByKey("shop_cant_afford"));
						// After 100 frames, Update clears the selection and reselects this slot,
						// which shows its info again.
						cantBuyTimer = 100;
						
						SoundManager.PlaySound(SoundManager.GameAudio.enemyHurtShort);
						tk2dSlicedSprite tk2d = transform.FindChild("slot" + selectedBtn).FindChild("ButtonGraphic").gameObject.GetComponent<tk2dSlicedSprite>();
						tk2d.color = new Color(1f, 1f, 1f, 0.5f);
					}
				}
			}
			
			else
			{
				//change selected and its description
				updateInfo(item);
				selectedItem = item;
				SoundManager.PlaySound(SoundManager.GameAudio.shopSelect);
			}
		}
		else
		{
			//reset descriptions
			updateText("name", string.Empty);
			updateText("description", string.Empty);
		}
	}
	
	private void updateInfo(Item item)
	{
		updateText("name", item.localizedName());
		updateText("description", item.localizedDescription());
		updateText("cost", item.cost.ToString());
		updateText("cost_orb", item.cost_orb.ToString());
	}
	
	void Update()
	{
		// Both counters drop every frame and fire only on the frame they hit 0; once below 0 they
		// stay idle.
		if ((cantBuyTimer -= 1) == 0)
		{
			selectedItem = null;
			doAction();
		}
		if ((guiEnable -= 1) == 0)
		{
			SpriteUtil.enableUI(true);
			// Keeps the pause button off while the shop is open, after enableUI(true) has turned
			// UI back on.
			GameObject.Find("pause_btn").GetComponent<tk2dUIItem>().enabled = false;
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			GUIManager.backBtnCd = 0;
			exit();
		}
	}
	
	public void doRight()
	{
		selectedBtn++;
		// Wraps 6 to 1; doLeft wraps 1 to 6.
		if (selectedBtn > 6)
			selectedBtn = 1;
		Transform t = transform.FindChild("slot" + selectedBtn);
		// Moving goes through clickSlot, so it also selects the new slot's item.
		clickSlot(t.gameObject.GetComponent<tk2dUIItem>());
	}
	
	public void doLeft()
	{
		selectedBtn--;
		if (selectedBtn < 1)
			selectedBtn = 6;
		Transform t = transform.FindChild("slot" + selectedBtn);
		clickSlot(t.gameObject.GetComponent<tk2dUIItem>());
	}
	
	public void doAction()
	{
		// Clicking the current slot again confirms the item that is already selected.
		Transform t = transform.FindChild("slot" + selectedBtn);
		clickSlot(t.gameObject.GetComponent<tk2dUIItem>());
	}
}
