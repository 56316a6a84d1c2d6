/*
 * Builds the grave part picker: a grid of seven columns by three rows of icon buttons, one row
 * each for base, top and bottom parts. Each PickerIcon carries its Item; clicking an unlocked one
 * applies it to the gravestone through GraveyardBehaviour.changeStone and saves it, while clicking
 * a locked one opens a warning and disables every icon until it is closed.
 */
using UnityEngine;

public class PickerIcon : MonoBehaviour {
    public Item item;

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }
}

public class PickerView : AbstractView {
    public Transform icon;

    public Transform warningPopup;

    void Start() {
        float row = 0f;
        for (int i = 0; i < 7; i++) {
            for (int j = 0; j < 3; j++) {
                // Column 0 holds an empty item whose name is the row index, matching changeStone's
                // naming: "0" base, "1" top, "2" bottom.
                Item item = GameModel.GetInstance().store.getEmtyItem();
                item.name = j.ToString();
                if (i != 0) {
                    // Other columns map to tavern ids: row 0 gets 1 to 6, row 1 gets 7 to 12, row
                    // 2 gets 13 to 18.
                    int id = j * 6 + i;
                    item = GameModel.GetInstance().tavern.getItemById(id, TavernModel.GRAVE);
                }
                string text = "grave_icon_" + item.graveType() + "_" + (i + 1);
                if (j == 0) {
                    if (item.id == StoreModel.EMPTY) {
                        text = "grave_icon_base_1";
                    }
                    row = -1f;
                } else if (j == 1) {
                    if (item.id == StoreModel.EMPTY) {
                        text = "grave_icon_top_1";
                    }
                    row = 0f;
                } else if (j == 2) {
                    if (item.id == StoreModel.EMPTY) {
                        text = "grave_icon_bottom_1";
                    }
                    row = -2f;
                }
                Vector3 position = this.transform.position;
                // Rows stack as tops at y 0.2, bases at -1.0 and bottoms at -2.2; columns run from
                // x -3.3 in 1.12 steps, e.g. column 6 at 3.42.
                position.x = i * 1.12f - 3.3f;
                position.y = row * 1.2f + 0.2f;
                position.z = -2f;
                Transform cell = Instantiate(this.icon, position, Quaternion.identity) as Transform;
                // Setting parent keeps the world position, so cells sit at these fixed coordinates
                // whatever the view's own position.
                cell.parent = this.transform;
                cell.name = "icon_" + i + "_" + j;
                // Empty items are never locked, so a slot can always be cleared.
                if (!item.sold && item.id != StoreModel.EMPTY) {
                    text = "grave_screen_picker_icon_lock";
                    cell.gameObject.GetComponent<tk2dUIItem>().OnClickUIItem += clickDisabled;
                } else {
                    cell.gameObject.GetComponent<tk2dUIItem>().OnClickUIItem += clickSlot;
                }
                cell.gameObject.GetComponent<PickerIcon>().item = item;
                cell.FindChild("ButtonGraphic").gameObject.GetComponent<tk2dSlicedSprite>().SetSprite(text);
            }
        }
    }

    void clickDisabled(tk2dUIItem obj) {
        this.warningPopup.gameObject.SetActive(true);
        this.warningPopup.FindChild("lblWarning").GetComponent<tk2dTextMesh>().text = this.locale.textByKey("grave_warn");
        foreach (PickerIcon pickerIcon in FindObjectsOfType<PickerIcon>()) {
            pickerIcon.GetComponent<tk2dUIItem>().enabled = false;
        }
    }

    void closeWarning() {
        this.warningPopup.gameObject.SetActive(false);
        foreach (PickerIcon pickerIcon in FindObjectsOfType<PickerIcon>()) {
            pickerIcon.GetComponent<tk2dUIItem>().enabled = true;
        }
        SoundManager.PlaySound(FindObjectOfType<GraveAudio>().coinPickup);
    }

    void clickSlot(tk2dUIItem btn) {
        PickerIcon pickerIcon = btn.gameObject.GetComponent<PickerIcon>();
        FindObjectOfType<GraveyardBehaviour>().changeStone(pickerIcon.item);
        PrefsManager.saveGraveItem(pickerIcon.item);
        SoundManager.PlaySound(FindObjectOfType<GraveAudio>().coinPickup);
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            this.closeWarning();
        }
    }
}
