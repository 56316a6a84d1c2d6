/*
 * Wizard scene: three enemies rise 5.6 to 6 units and halt, the character rises 5.2 after a short
 * delay, slowing near the top, then casts a tornado. When it ends all three enemies play death
 * animations, and the first one's finishing starts the archer scene.
 */
using UnityEngine;

public class WizardAnimation : AbstractIntroAnimation {
    /// <summary>
    /// Found by name in play(); the base class only resolves "enemy".
    /// </summary>
    private IntroActor enemy2;

    private IntroActor enemy3;

    public Transform tornado;

    protected override void onUpdate() {
        base.onUpdate();
        this.enemy.move();
        this.enemy2.move();
        this.enemy3.move();
        this.character.move();
        if (this.character.T >= 1f) {
            // deltaT is zeroed below, so the attack and tornado start once.
            if (this.character.deltaT > 0f) {
                this.character.anim.Play("wizard_attack");
                this.tornado.gameObject.SetActive(true);
                tk2dSpriteAnimator t = this.tornado.GetComponent<tk2dSpriteAnimator>();
                t.Play();
                t.AnimationCompleted = hideTornado;
            }
            this.character.deltaT = 0f;
        } else if (this.character.T >= 0.95f) {
            this.character.deltaT = 0.005f;
        } else if (this.character.T >= 0.92f) {
            this.character.deltaT = 0.0008f;
        }
        // All three enemies share deltaT and start together, so the first one's T stands for all;
        // at 0.025 they halt after about 40 moving frames, before the character's slowdown at
        // 0.92.
        if (this.enemy.T >= 1f) {
            this.enemy.deltaT = 0f;
            this.enemy2.deltaT = 0f;
            this.enemy3.deltaT = 0f;
        }
    }

    private void hideTornado(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2) {
        this.tornado.gameObject.SetActive(false);
        this.enemy.anim.Play("spooky_death");
        this.enemy2.anim.Play("spooky_death");
        this.enemy3.anim.Play("spooky2_death");
        // Only the first enemy's death completion moves the intro on.
        this.enemy.anim.AnimationCompleted = onDeath;
    }

    private void onDeath(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2) {
        FindObjectOfType<IntroAnimation>().playArcherFrame();
    }

    public override void play() {
        base.play();
        this.moving = true;
        this.character.delay = 5;
        this.character.deltaT = 0.02f;
        this.character.endX = this.character.startX;
        this.character.endY = this.character.startY + 5.2f;
        this.enemy.deltaT = 0.025f;
        this.enemy.endX = this.enemy.startX;
        this.enemy.endY = this.enemy.startY + 5.6f;
        this.enemy2 = GameObject.Find("enemy2").GetComponent<IntroActor>();
        this.enemy2.startX = this.enemy2.transform.position.x;
        this.enemy2.startY = this.enemy2.transform.position.y;
        this.enemy2.endX = this.enemy2.startX;
        this.enemy2.endY = this.enemy2.startY + 5.6f;
        this.enemy2.deltaT = 0.025f;
        this.enemy3 = GameObject.Find("enemy3").GetComponent<IntroActor>();
        this.enemy3.startX = this.enemy3.transform.position.x;
        this.enemy3.startY = this.enemy3.transform.position.y;
        this.enemy3.endX = this.enemy3.startX;
        this.enemy3.endY = this.enemy3.startY + 6f;
        this.enemy3.deltaT = 0.025f;
    }
}
