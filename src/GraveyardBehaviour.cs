/*
 * Drives the graveyard screen, which shows a gravestone built from base, bottom and top parts plus
 * the saved score, level and player icon. Start lays out the buttons and draws the stone from
 * saved preferences; changeStone swaps one part's sprite and is also called by the picker when a
 * slot is clicked. Escape closes the customize panel, otherwise leaves the screen. Achievements
 * and leaderboards register a one-shot handler that shows the friend list once the server reports
 * friends loaded.
 */
using UnityEngine;

public class GraveyardBehaviour : AbstractView {
    public const string BASE = "base";

    public const string BOTTOM = "bottom";

    public const string TOP = "top";

    public Transform customize;

    public Transform warning;

    public Transform friendList;

    /// <summary>
    /// Cached by updateGraveStone; changeStone reads these, so it needs that method to have run
    /// first, as Start ensures.
    /// </summary>
    private Transform stone;

    private Transform flame1;

    private Transform flame2;

    private Transform flame3;

    void Start() {
        ScreenManager.alignTopLeft(GameObject.Find("btnExit").transform);
        ScreenManager.alignBottomLeft(GameObject.Find("btnLeaderboards").transform, 0.04f, 0.04f);
        ScreenManager.alignBottomLeft(GameObject.Find("btnAchievements").transform, 1.2f, 0.04f);
        ScreenManager.alignBottomLeft(GameObject.Find("gamePad").transform, 0.04f, 1f);
        ScreenManager.alignBottomRight(GameObject.Find("btnGraveyard").transform, 0.04f, 0.04f);
        this.updateGraveStone();
    }

    public void updateGraveStone() {
        this.updateGraveStone(PrefsManager.getGraveItem(BASE), PrefsManager.getGraveItem(BOTTOM), PrefsManager.getGraveItem(TOP), PrefsManager.getScore(), PrefsManager.getLevel(), PrefsManager.getScorePlayer());
    }

    public void updateGraveStone(int baseId, int bottomId, int topId, int s, int level, string player) {
        this.stone = GameObject.Find("gravestone").transform;
        this.flame1 = this.stone.FindChild("bottom").FindChild("flame1");
        this.flame2 = this.stone.FindChild("bottom").FindChild("flame2");
        this.flame3 = this.stone.FindChild("bottom").FindChild("flame3");
        this.visibleFlame(this.flame1, false);
        this.visibleFlame(this.flame2, false);
        this.visibleFlame(this.flame3, false);
        // One empty item serves all three empty slots; its name is set just before each
        // changeStone call to tell which part to clear: "0" base, "2" bottom, "1" top.
        Item emtyItem = game.store.getEmtyItem();
        if (baseId == StoreModel.EMPTY) {
            emtyItem.name = "0";
            this.changeStone(emtyItem);
        } else {
            this.changeStone(game.tavern.getItemById(baseId, TavernModel.GRAVE));
        }
        if (bottomId == StoreModel.EMPTY) {
            emtyItem.name = "2";
            this.changeStone(emtyItem);
        } else {
            this.changeStone(game.tavern.getItemById(bottomId, TavernModel.GRAVE));
        }
        if (topId == StoreModel.EMPTY) {
            emtyItem.name = "1";
            this.changeStone(emtyItem);
        } else {
            this.changeStone(game.tavern.getItemById(topId, TavernModel.GRAVE));
        }
        // Score is left-padded to six slots with '-', e.g. 1234 gives "--1234"; each '-' hides a
        // digit and moves the label 0.1 left, so 1234 ends at x 0.117 - 0.2 = -0.083.
        string text = s.ToString().PadLeft(6, '-');
        Transform label = GameObject.Find("gravestone").transform.FindChild("lblScore");
        // The comma is re-enabled on each call and hidden only when the third slot is blank, that
        // is for scores of at most three characters.
        label.FindChild("comma").renderer.enabled = true;
        Vector3 position = label.position;
        // x restarts from a fixed 0.117 so shifts from earlier calls don't add up.
        position.x = 0.117f;
        float shift = 0f;
        // Only the first six characters are read, so a longer score shows just its leading six.
        for (int i = 1; i <= 6; i++) {
            if (text[i - 1] == '-') {
                label.FindChild("d" + i).renderer.enabled = false;
                shift += 0.1f;
                if (i == 3) {
                    label.FindChild("comma").renderer.enabled = false;
                }
            } else {
                label.FindChild("d" + i).renderer.enabled = true;
                this.updateImageForTransform(label, "d" + i, "grave_font_0" + text[i - 1]);
            }
        }
        position.x -= shift;
        label.position = position;
        Debug.Log(level);
        // The level uses slots d4 to d6 of its own label, right-aligned with no shift; e.g. 7
        // gives "--7", showing only d6.
        text = level.ToString().PadLeft(3, '-');
        label = GameObject.Find("gravestone").transform.FindChild("lblLevel");
        for (int j = 4; j <= 6; j++) {
            if (text[j - 4] == '-') {
                label.FindChild("d" + j).renderer.enabled = false;
            } else {
                label.FindChild("d" + j).renderer.enabled = true;
                this.updateImageForTransform(label, "d" + j, "grave_font_0" + text[j - 4]);
            }
        }
        this.updateImageForTransform(GameObject.Find("gravestone").transform, "icon", "grave_icon_" + player);
    }

    void visibleFlame(Transform flame, bool b) {
        flame.renderer.enabled = b;
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (this.customize.gameObject.activeInHierarchy) {
                // While the warning popup is showing, Escape leaves the customize panel open.
                if (!this.warning.gameObject.activeInHierarchy) {
                    this.customize.gameObject.SetActive(false);
                    SpriteUtil.enableUI(true);
                }
            } else {
                this.exit();
            }
        }
    }

    void openCustomize() {
        SoundManager.PlaySound(FindObjectOfType<GraveAudio>().coinPickup);
        FriendListBehaviour friendListBehaviour = FindObjectOfType<FriendListBehaviour>();
        if (friendListBehaviour != null) {
            friendListBehaviour.showLocal();
        }
        SpriteUtil.enableUI(false);
        this.customize.gameObject.SetActive(true);
    }

    void exit() {
        SoundManager.PlaySound(FindObjectOfType<GraveAudio>().coinPickup);
        ScreenManager.loadPrevScene();
    }

    /// <summary>
    /// Every call also closes the customize panel and re-enables the UI, including the three calls
    /// made while drawing the stone.
    /// </summary>
    public void changeStone(Item item) {
        this.customize.gameObject.SetActive(false);
        SpriteUtil.enableUI(true);
        string text = "grave_";
        // Empty items are told apart by name: top and bottom parts are hidden, while the base
        // falls back to the grave_base00 sprite.
        if (item.id == StoreModel.EMPTY) {
            if (item.name == "1") {
                this.stone.FindChild("top").renderer.enabled = false;
            }
            if (item.name == "2") {
                this.stone.FindChild("bottom").renderer.enabled = false;
                this.visibleFlame(this.flame1, false);
                this.visibleFlame(this.flame2, false);
                this.visibleFlame(this.flame3, false);
            }
            if (item.name == "0") {
                this.updateImageForTransform(this.stone, "base", "grave_base00");
            }
        } else if (item.graveType() == TOP) {
            this.stone.FindChild("top").renderer.enabled = true;
            text += "top0";
            // Top sprites count from id 7, e.g. id 9 gives grave_top02; base ids are used as is,
            // and bottom ids count from 12.
            text += (item.id - 7);
            this.updateImageForTransform(this.stone, "top", text);
        } else if (item.graveType() == BASE) {
            text += "base0";
            text += item.id;
            this.updateImageForTransform(this.stone, "base", text);
        } else if (item.graveType() == BOTTOM) {
            this.stone.FindChild("bottom").renderer.enabled = true;
            text += "bottom0";
            text += (item.id - 12);
            this.updateImageForTransform(this.stone, "bottom", text);
            // Flames belong to specific bottoms: id 13 lights flame1, id 17 lights flame2 and
            // flame3, any other id hides them.
            this.visibleFlame(this.flame1, item.id == 13);
            this.visibleFlame(this.flame2, item.id == 17);
            this.visibleFlame(this.flame3, item.id == 17);
        }
    }

    private void showFriendList() {
        // Removes one subscription each time it runs, so each registration made by the open
        // methods shows the list once.
        FindObjectOfType<ServerManager>().onFriendsLoad -= showFriendList;
        this.friendList.gameObject.SetActive(true);
    }

    void openAchievements() {
        ServerManager server = FindObjectOfType<ServerManager>();
        if (server) {
            server.onFriendsLoad += showFriendList;
        }
        game.achievement.openAchievements(null);
    }

    private void openLeaderboards() {
        ServerManager server = FindObjectOfType<ServerManager>();
        if (server) {
            server.onFriendsLoad += showFriendList;
        }
        game.achievement.openLeaderboard(null);
    }
}
