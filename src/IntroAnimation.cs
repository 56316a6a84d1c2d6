/*
 * Sequences the intro as a chain of frames: knight, knave, wizard, archer, tamer, ninja, dragon.
 * Each scene's animation calls the next play method when done, which hides the current frame,
 * shows the next and starts its animation; the dragon's title completion calls complete. A mouse
 * click or Escape at any time skips straight to the next scene.
 */
using UnityEngine;

public class IntroAnimation : MonoBehaviour {
    const int time = 3;

    private GameObject character;

    private GameObject enemy;

    private tk2dSpriteAnimator enemyAnim;

    private tk2dSpriteAnimator charAnim;

    public Transform knightFrame;

    public Transform knaveFrame;

    public Transform wizardFrame;

    public Transform archerFrame;

    public Transform tamerFrame;

    public Transform ninjaFrame;

    public Transform dragonFrame;

    public Transform ember;

    void Start() {
        this.playKnightFrame();
    }

    private void playKnightFrame() {
        this.knightFrame.gameObject.SetActive(true);
        this.knightFrame.GetComponent<KnightAnimation>().play();
    }

    public void playKnaveFrame() {
        // The old frame is hidden before the new one's play(), so GameObject.Find, which skips
        // inactive objects, can't return the previous frame's "character" or "enemy" if it had
        // them.
        this.knightFrame.gameObject.SetActive(false);
        this.knaveFrame.gameObject.SetActive(true);
        this.knaveFrame.GetComponent<KnaveAnimation>().play();
    }

    public void playWizardFrame() {
        this.knaveFrame.gameObject.SetActive(false);
        this.wizardFrame.gameObject.SetActive(true);
        this.wizardFrame.GetComponent<WizardAnimation>().play();
    }

    public void playArcherFrame() {
        this.wizardFrame.gameObject.SetActive(false);
        this.archerFrame.gameObject.SetActive(true);
        this.archerFrame.GetComponent<ArcherAnimation>().play();
    }
    public void playTamerFrame() {
        this.archerFrame.gameObject.SetActive(false);
        this.tamerFrame.gameObject.SetActive(true);
        this.tamerFrame.GetComponent<TamerAnimation>().play();
    }
    public void playNinjaFrame() {
        this.tamerFrame.gameObject.SetActive(false);
        this.ninjaFrame.gameObject.SetActive(true);
        this.ninjaFrame.GetComponent<NinjaAnimation>().play();
    }
    public void playDragonFrame() {
        this.ninjaFrame.gameObject.SetActive(false);
        this.dragonFrame.gameObject.SetActive(true);
        this.dragonFrame.GetComponent<DragonAnimation>().play();
    }
    public void complete() {
        finishintro();
    }

    public void showEmbers() {
        // Spawns 100 copies of the ember prefab; called by the ninja scene.
        for (int i = 0; i < 100; i++) {
            Instantiate(this.ember);
        }
    }

    static void finishintro() {
        // Returns to options if the intro was opened from there, otherwise to the title screen.
        if (ScreenManager.getPrevScene() == ScreenManager.OPTIONS) {
            ScreenManager.loadScene(ScreenManager.OPTIONS);
        } else {
            ScreenManager.loadScene("titleScreen");
        }
    }

    void Update() {
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Escape)) {
            finishintro();
        }
    }
}
