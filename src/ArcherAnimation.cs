/*
 * Archer scene: the character slides horizontally to x 8.04, slows near the middle for the archer
 * animation, then speeds off and hands over to the tamer scene.
 */
using UnityEngine;

public class ArcherAnimation : AbstractIntroAnimation {
    protected override void onUpdate() {
        base.onUpdate();
        this.character.move();
        if (this.character.T >= 1f) {
            FindObjectOfType<IntroAnimation>().playTamerFrame();
        } else if (this.character.T >= 0.7f) {
            this.character.deltaT = 0.05f;
        } else if (this.character.T >= 0.55f) {
            // deltaT still equals 0.0008 only on the first frame past 0.55, so the animation
            // starts once; the next line changes the marker.
            if (this.character.deltaT == 0.0008f) {
                this.character.anim.Play("archer");
            }
            this.character.deltaT = 0.005f;
        } else if (this.character.T >= 0.52f) {
            this.character.deltaT = 0.0008f;
        }
    }

    public override void play() {
        base.play();
        this.moving = true;
        this.character.deltaT = 0.015f;
        this.character.endX = 8.04f;
        this.character.endY = this.character.startY;
    }
}
