/*
 * Ninja scene: the character rises to y 3.54, slowing from T 0.44 to throw shurikens and start the
 * embers, then speeds to the end and hands over to the dragon scene.
 */
using UnityEngine;

public class NinjaAnimation : AbstractIntroAnimation {
    public Transform shuriken1;

    public Transform shuriken2;

    protected override void onUpdate() {
        base.onUpdate();
        this.character.move();
        if (this.character.T >= 1f) {
            FindObjectOfType<IntroAnimation>().playDragonFrame();
        } else if (this.character.T >= 0.495f && this.character.deltaT == 0.0026f) {
            if (this.character.deltaT == 0.0026f) {
                this.shuriken1.gameObject.SetActive(false);
                this.shuriken2.gameObject.SetActive(false);
            }
            this.character.deltaT = 0.00261f;
        } else if (this.character.T >= 0.6f) {
            this.character.deltaT = 0.05f;
        } else if (this.character.T >= 0.48f) {
            if (this.character.deltaT == 0.0025f) {
                this.character.anim.Play("ninja");
                this.shuriken1.gameObject.SetActive(true);
                this.shuriken2.gameObject.SetActive(true);
                FindObjectOfType<IntroAnimation>().showEmbers();
            }
            this.character.deltaT = 0.0026f;
        } else if (this.character.T >= 0.44f) {
            this.character.deltaT = 0.0025f;
        }
    }

    public override void play() {
        base.play();
        this.moving = true;
        this.character.deltaT = 0.015f;
        this.character.endX = this.character.startX;
        this.character.endY = 3.54f;
    }
}
