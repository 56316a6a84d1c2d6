/*
 * Knave scene: an enemy advances to x -3.42 while the character, after a short delay, runs to x
 * 7.92, slowing around the middle where the strike, the enemy's death and a swoosh effect play;
 * reaching the end starts the wizard scene.
 */
using UnityEngine;

public class KnaveAnimation : AbstractIntroAnimation {
    public Transform swoosh;

    protected override void onUpdate() {
        base.onUpdate();
        this.enemy.move();
        this.character.move();
        if (this.character.T >= 1f) {
            FindObjectOfType<IntroAnimation>().playWizardFrame();
        } else if (this.character.T >= 0.7f) {
            this.character.deltaT = 0.05f;
        } else if (this.character.T >= 0.55f) {
            // True only on the first frame past 0.55, since the next line changes deltaT; this
            // also freezes the enemy where it stands.
            if (this.character.deltaT == 0.0008f) {
                this.character.anim.Play("knave");
                this.enemy.anim.Play("couatl_death");
                this.enemy.deltaT = 0f;
                this.swoosh.gameObject.SetActive(true);
                tk2dSpriteAnimator sw = this.swoosh.GetComponent<tk2dSpriteAnimator>();
                sw.Play();
                sw.AnimationCompleted = hideSwoosh;
                // The swoosh appears at the character's position; when it finishes, hideSwoosh
                // hides it and the enemy.
                this.swoosh.transform.position = this.character.transform.position;
            }
            this.character.deltaT = 0.005f;
        } else if (this.character.T >= 0.52f) {
            this.character.deltaT = 0.0008f;
        }
        if (this.enemy.T >= 1f) {
            this.enemy.deltaT = 0f;
        }
    }

    private void hideSwoosh(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2) {
        this.swoosh.gameObject.SetActive(false);
        this.enemy.GetComponent<Renderer>().enabled = false;
    }

    public override void play() {
        base.play();
        this.moving = true;
        this.character.delay = 5;
        this.character.deltaT = 0.015f;
        this.character.endX = 7.92f;
        this.character.endY = this.character.startY;
        this.enemy.deltaT = 0.025f;
        this.enemy.endX = -3.42f;
        this.enemy.endY = this.enemy.startY;
    }
}
