using UnityEngine;
using System;

/// <summary>
/// Holds the item shown by one cell of the picker grid.
/// </summary>
public class PickerIcon : MonoBehaviour {
    public Item item;

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }
}

/// <summary>
/// Builds a 7×3 grid of grave part icons. Column 0 is the "none" choice for each row type.
/// </summary>
public class PickerView : AbstractView {
    public Transform icon;

    public Transform warningPopup;

    void Start() {
        float num = 0f;
        for (int i = 0; i < 7; i++) {
            for (int j = 0; j < 3; j++) {
                // The empty item's name marks the slot for changeStone: 0 is base, 1 is top and 2
                // is bottom.
                Item emtyItem = GameModel.GetInstance().store.getEmtyItem();
                emtyItem.name = j.ToString();
                if (i != 0) {
                    // Catalogue ids run j*6+i, e.g. column 2 of row 1 is id 8.
                    int id = j * 6 + i;
                    emtyItem = GameModel.GetInstance().tavern.getItemById(id, 2.ToString());
                }
                string text = string.Concat(new object[]{
                    "grave_icon_",
                    emtyItem.graveType(),
                    "_",
                    (i + 1)
                });
                // Maps the row type to a screen row: base at y=-1, top at 0 and bottom at -2, each
                // scaled by 1.2.
                if (j == 0) {
                    if (emtyItem.id == -4) {
                        text = "grave_icon_base_1";
                    }
                    num = -1f;
                } else if (j == 1) {
                    if (emtyItem.id == -4) {
                        text = "grave_icon_top_1";
                    }
                    num = 0f;
                } else if (j == 2) {
                    if (emtyItem.id == -4) {
                        text = "grave_icon_bottom_1";
                    }
                    num = -2f;
                }
                Vector3 position = this.transform.position;
                position.x = i * 1.12f - 3.3f;
                position.y = num * 1.2f + 0.2f;
                position.z = -2f;
                Transform transform = UnityEngine.Object.Instantiate(this.icon, position, Quaternion.identity) as Transform;
                transform.parent = this.transform;
                transform.name = string.Concat(new object[]{
                    "icon_",
                    i,
                    "_",
                    j
                });
                // Unsold items get the lock sprite and open the warning instead of applying the
                // part. The empty item always counts as usable.
                if (!emtyItem.sold && emtyItem.id != -4) {
                    text = "grave_screen_picker_icon_lock";
                    transform.gameObject.GetComponent<tk2dUIItem>().OnClickUIItem += new Action<tk2dUIItem>(clickDisabled);
                } else {
                    transform.gameObject.GetComponent<tk2dUIItem>().OnClickUIItem += new Action<tk2dUIItem>(clickSlot);
                }
                PickerIcon component = transform.gameObject.GetComponent<PickerIcon>();
                component.item = emtyItem;
                tk2dSlicedSprite component2 = transform.FindChild("ButtonGraphic").gameObject.GetComponent<tk2dSlicedSprite>();
                component2.SetSprite(text);
            }
        }
    }

    /// <summary>
    /// All icons are disabled while the warning shows, so no other cell can be clicked through it.
    /// </summary>
    void clickDisabled(tk2dUIItem obj) {
        this.warningPopup.gameObject.SetActive(true);
        this.warningPopup.FindChild("lblWarning").GetComponent<tk2dTextMesh>().text = this.locale.textByKey("grave_warn");
        PickerIcon[] array = UnityEngine.Object.FindObjectsOfType<PickerIcon>();
        for (int i = 0; i < array.Length; i++) {
            PickerIcon pickerIcon = array[i];
            pickerIcon.GetComponent<tk2dUIItem>().enabled = false;
        }
    }

    void closeWarning() {
        this.warningPopup.gameObject.SetActive(false);
        PickerIcon[] array = UnityEngine.Object.FindObjectsOfType<PickerIcon>();
        for (int i = 0; i < array.Length; i++) {
            PickerIcon pickerIcon = array[i];
            pickerIcon.GetComponent<tk2dUIItem>().enabled = true;
        }
        SoundManager.PlaySound(UnityEngine.Object.FindObjectOfType<GraveAudio>().coinPickup);
    }

    void clickSlot(tk2dUIItem btn) {
        PickerIcon component = btn.gameObject.GetComponent<PickerIcon>();
        UnityEngine.Object.FindObjectOfType<GraveyardBehaviour>().changeStone(component.item);
        // The part is applied on screen before it is saved to prefs.
        PrefsManager.saveGraveItem(component.item);
        SoundManager.PlaySound(UnityEngine.Object.FindObjectOfType<GraveAudio>().coinPickup);
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            this.closeWarning();
        }
    }
}
