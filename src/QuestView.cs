/*
 * Shows three quest rows with rank swords, lets the player dismiss quests in character select, and
 * reveals quest progress row by row after a game. Dismiss buttons 1 to 3 map to the character,
 * global and boss quests. A dismiss button opens a confirm popup. Accepting charges through
 * creditFM, slides a shine across the row, and then completes and replaces that quest. After a
 * game, showInGameOver arms lineTimer and Update steps curLine through rows 1 to 3, saving
 * completed quests, playing flag, star and shine effects, and then handing over to GameOverView.
 * showInCharSelect or showInGame must run first, because they fetch the quest model and
 * showInCharSelect also caches the cursor.
 */
using UnityEngine;

public class QuestView : AbstractView
{
	/// <summary>
	/// Frame countdowns ticked by Update; each fires once on reaching exactly 0, and the starting
	/// value of -1 keeps it idle until it is set.
	/// </summary>
	private int fameTaleTimer = -1;
	private int lineTimer = -1;
	
	public Transform dismissPopup;
	public Transform noMoneyPopup;
	
	private string selectedQuest;
	private Transform cursor;
	/// <summary>
	/// Row 1 to 3 being revealed after a game; once it passes 3, the next lineTimer expiry goes to
	/// the confirm screen.
	/// </summary>
	private int curLine;
	
	/// <summary>
	/// Countdown step per frame: 1 normally and 3 while the mouse button is held, which speeds up
	/// the reveal.
	/// </summary>
	public int timerDelta = 1;
	
	public override void onStart()
	{
		base.onStart();
	}
	
	private void dismissQuest(tk2dUIItem btn)
	{
		// Only buttons whose graphic showDismissBtn left visible react, so a quest whose button is
		// hidden can't be dismissed.
		if (btn.transform.FindChild("ButtonGraphic").renderer.enabled)
		{
			SpriteUtil.enableUI(false);
			selectedQuest = btn.name;
			dismissPopup.gameObject.SetActive(true);
			dismissPopup.FindChild("lblMessage").GetComponent<tk2dTextMesh>().text = locale.textByKey("quest_skip");
			SoundManager.PlaySound(FindObjectOfType<CharselectAudio>().fameBlip);
			
			cursor.gameObject.SetActive(true);
			Vector3 temp = cursor.transform.position;
			// Substring(15) skips "btnDismissQuest" to reach the row digit; for btnDismissQuest2,
			// i = 1 and the cursor sits at y = -1.61 - 0.59 = -2.20.
			int i = int.Parse(selectedQuest.Substring(15)) - 1;
			temp.y = -1.61f - i*0.59f;
			cursor.transform.position = temp;
		}
	}
	
	/// <summary>
	/// Runs as the iTween oncomplete of the shine in dismissQuestAccept, so the quest is swapped
	/// only after the animation ends.
	/// </summary>
	private void showNewQuest()
	{
		string character = FindObjectOfType<CharacterView>().selectedCharacter;
		if (selectedQuest == "btnDismissQuest1")
			quests.completeCharQuest(character);
		else if (selectedQuest == "btnDismissQuest2")
			quests.completeGlobalQuest();
		else if (selectedQuest == "btnDismissQuest3")
			quests.completeBossQuest();
		updateQuests(character);
		SpriteUtil.enableUI(true);
	}
	
	private void dismissQuestAccept()
	{
		//code for popup
		if (GameModel.GetInstance().player.creditFM(500))
		{
		    // creditFM(500) returned true, so the charge went through; the shine is placed on the
		    // selected row with the same y formula as the cursor and then slides in from x = -6.
		    dismissPopup.gameObject.SetActive(false);
			cursor.gameObject.SetActive(false);
			GameObject go = transform.FindChild("shine").gameObject;
			Vector3 temp1 = go.transform.position;
			int i = int.Parse(selectedQuest.Substring(15)) - 1;
			temp1.y = -1.61f - i*0.59f;
			go.transform.position = temp1;
			iTween.MoveFrom(go, iTween.Hash("x", -6f, "time", 0.5f, "oncomplete", "showNewQuest", "oncompletetarget", gameObject));
			SoundManager.PlaySound(FindObjectOfType<CharselectAudio>().bossDash);
		}
		else
		{
			// The charge failed, so the no-money popup replaces the confirm popup; its texts get
			// scale 3 in small-font locales and 4 otherwise.
			dismissPopup.gameObject.SetActive(false);
			noMoneyPopup.gameObject.SetActive(true);
			noMoneyPopup.FindChild("lblMessage").GetComponent<tk2dTextMesh>().text = locale.textByKey("warning_no_fp");
			noMoneyPopup.FindChild("btnYes").FindChild("label").GetComponent<tk2dTextMesh>().text = locale.textByKey("buy_more");
			noMoneyPopup.FindChild("btnNo").FindChild("label").GetComponent<tk2dTextMesh>().text = locale.textByKey("not_now");
			
			if (locale.isSmallFont())
			{
				noMoneyPopup.FindChild("lblMessage").GetComponent<tk2dTextMesh>().scale = new Vector3(3f, 3f, 1);
				noMoneyPopup.FindChild("btnYes").FindChild("label").GetComponent<tk2dTextMesh>().scale = new Vector3(3f, 3f, 1);
				noMoneyPopup.FindChild("btnNo").FindChild("label").GetComponent<tk2dTextMesh>().scale = new Vector3(3f, 3f, 1);
			}
			else
			{
				noMoneyPopup.FindChild("lblMessage").GetComponent<tk2dTextMesh>().scale = new Vector3(4f, 4f, 1);
				noMoneyPopup.FindChild("btnYes").FindChild("label").GetComponent<tk2dTextMesh>().scale = new Vector3(4f, 4f, 1);
				noMoneyPopup.FindChild("btnNo").FindChild("label").GetComponent<tk2dTextMesh>().scale = new Vector3(4f, 4f, 1);
			}
		}
	}
	
	private void NoMoneyPopup_buyMore()
	{
		ScreenManager.loadScene("tavern");
	}
	
	private void NoMoneyPopup_close()
	{
		noMoneyPopup.gameObject.SetActive(false);
		cursor.gameObject.SetActive(false);
		SpriteUtil.enableUI(true);
	}
	
	private void dismissQuestDecline()
	{
		dismissPopup.gameObject.SetActive(false);
		cursor.gameObject.SetActive(false);
		SpriteUtil.enableUI(true);
		SoundManager.PlaySound(FindObjectOfType<CharselectAudio>().fameBlip);
	}
	
	public void updateQuests(string character)
	{
		updateImage("quest_char_icon", "quest_icon_" + character);
		
		updateText("lbBossQuest", quests.getBossQuest().getText());
		updateText("lbCharQuest", quests.getCharQuest(character).getText());
		updateText("lbGlobalQuest", quests.getGlobalQuest().getText());
		showRank();
		if (Application.loadedLevelName == "characterSelect")
		{
			// Dismiss buttons appear only in character select, and each is shown only when its
			// quest id is below Quest.NONE.
			showDismissBtn("btnDismissQuest1", quests.getCharQuest(character).id < Quest.NONE);
			showDismissBtn("btnDismissQuest2", quests.getGlobalQuest().id < Quest.NONE);
			showDismissBtn("btnDismissQuest3", quests.getBossQuest().id < Quest.NONE);
		}
	}
	
	private void showDismissBtn(string btn, bool b)
	{
		GameObject.Find(btn).GetComponent<tk2dUIItem>().enabled = b;
		GameObject.Find(btn).transform.FindChild("ButtonGraphic").renderer.enabled = b;
	}
	
	private void showRank()
	{
		for (int i = 1; i <= 3; i++)
		{
			Transform temp = transform.FindChild("rank" + i);
			int rank = quests.getQuestByPos(i).getRank();
			// An empty slot shows no swords whatever getRank returns; otherwise swords 1 to rank
			// are lit, so rank 2 lights sword1 and sword2 and hides sword3.
			if (quests.getQuestByPos(i).id == Quest.NONE)
				rank = 0;
			for (int j = 1; j <= 3; j++)
			{
				Transform temp1 = temp.FindChild("sword" + j);
				if (j <= rank)
					temp1.renderer.enabled = true;
				else
					temp1.renderer.enabled = false;
			}
		}
	}
	
	public void showInCharSelect()
	{
		//if boss rush, disable
		if (Game.isBossRush)
		{
			gameObject.SetActive(false);
			return;
		}
		
		// Cached here because dismissQuest and the popup handlers use cursor without looking it
		// up.
		cursor = transform.FindChild("cursor");
		cursor.gameObject.SetActive(false);
		
		quests = GameModel.GetInstance().quest;
		showRank();
		// Progress rows are hidden in character select and shown only by showInGame.
		for (int i = 1; i <= 3; i++)
		{
			Transform temp = transform.FindChild("questprogress" + i);
			temp.gameObject.SetActive(false);
		}
		updateQuests(Game.player);
	}
	
	public void showInGame()
	{
		//if boss rush, disable
		if (Game.isBossRush)
		{
			gameObject.SetActive(false);
			return;
		}
		
		quests = GameModel.GetInstance().quest;
		
		showRank();
		for (int i = 1; i <= 3; i++)
		{
			// Dismissal is not offered during or after a game.
			transform.FindChild("btnDismissQuest" + i).gameObject.SetActive(false);
			Transform temp = transform.FindChild("questprogress" + i);
			Quest q = quests.getQuestByPos(i);
			float f = q.percent();
			// percent() is treated as a fraction: 0.5 gives the label "50%" and a bar x-scale of
			// 0.25, so a full bar has scale 0.5.
			updateTextForTransform(temp, "lblProgress", Mathf.RoundToInt(f * 100) + "%");
			tk2dSprite tk2d = temp.FindChild("bar").GetComponent<tk2dSprite>();
			tk2d.scale = new Vector3(f / 2, 1, 1);
		}
		updateQuests(Game.player);
	}
	
	private void showCursor()
	{
		visible("cursor", true);
	}
	
	private void showConfirm()
	{
		FindObjectOfType<GameOverView>().showConfirm();
		gameObject.SetActive(false);
	}
	
	public void showInGameOver()
	{
		showInGame();
		gameObject.SetActive(true);
		visible("cursor", false);
		for (int i = 1; i <= 3; i++)
		{
			visible("flag" + i, false);
		}
		// Arms the reveal: after 25 ticks, Update calls showLine for row 1.
		lineTimer = 25;
		curLine = 1;
	}
	
	private void showCompletedLine()
	{
		Transform temp = transform.FindChild("questprogress" + curLine);
		temp.gameObject.SetActive(false);
		visible("flag" + curLine, true);
		FindObjectOfType<StarManager>().showFameStars(transform.FindChild("flag" + curLine).position);
	}
	
	private void showLine()
	{
		// A completed quest is saved before any effect plays.
		bool b = quests.getQuestByPos(curLine).isCompleteInGame();
		if (b)
			quests.getQuestByPos(curLine).saveQuest();
		Transform curCursor = transform.FindChild("cursor");
		Vector3 pos = curCursor.position;
		// The cursor moves down 0.6 for each row that is revealed.
		pos.y -= 0.6f;
		curCursor.position = pos;
		visible("cursor", true);
		
		// A completed row doesn't advance curLine here; the flag and stars play first, the shine
		// follows 150 ticks later, and completeShine advances. Any other row waits 80 ticks, or
		// 120 after the third, before the next step.
		if (b)
		{
			//show flag
			fameTaleTimer = 150;
			showCompletedLine();
			SoundManager.PlaySound(SoundManager.GameAudio.levelUp);
		}
		else
		{
			//show cursor
			lineTimer = curLine == 3 ? 120 : 80;
			SoundManager.PlaySound(SoundManager.GameAudio.fameBlip);
			curLine++;
		}
	}
	
	private void completeShine()
	{
		updateQuests(Game.player);
		// Re-arms lineTimer, which showLine left expired for completed rows.
		lineTimer = curLine == 3 ? 120 : 80;
		curLine++;
	}
	
	public void starFinish()
	{
		// Passes the row number to any updateFP handler on this object or its parents.
		SendMessageUpwards("updateFP", curLine);
		visible("flag" + curLine, false);
	}
	
	private void Update()
	{
		// Below 4 the step drops to 1, so a timer can't jump past 0: with delta 3, a timer at 5
		// goes 5, 2, 1, 0. After firing, timers keep falling below 0 and stay idle.
		lineTimer -= lineTimer < 4 ? 1 : timerDelta;
		fameTaleTimer -= fameTaleTimer < 4 ? 1 : timerDelta;
		if (lineTimer == 0)
		{
			if (curLine > 3)
				showConfirm();
			else
				showLine();
		}
		if (fameTaleTimer == 0)
		{
			// The shine's duration is divided by timerDelta, and completeShine runs when the shine
			// finishes.
			iTween.MoveFrom(transform.FindChild("cursor").FindChild("shine").gameObject, 
				iTween.Hash("x", -7f, "time", 0.5f / timerDelta, "oncomplete", "completeShine", "oncompletetarget", gameObject));
			SoundManager.PlaySound(SoundManager.GameAudio.harpyDive);
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			timerDelta = 3;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			timerDelta = 1;
		}
	}
}
