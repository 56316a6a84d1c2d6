/*
 * Tamer scene: the character moves diagonally to (9.21, 2.72), slowing between T 0.52 and 0.7,
 * then speeds up and starts the ninja scene on arrival.
 */
using UnityEngine;

public class TamerAnimation : AbstractIntroAnimation {
    protected override void onUpdate() {
        base.onUpdate();
        this.character.move();
        if (this.character.T >= 1f) {
            FindObjectOfType<IntroAnimation>().playNinjaFrame();
        } else if (this.character.T >= 0.7f) {
            this.character.deltaT = 0.05f;
        } else if (this.character.T >= 0.55f) {
            this.character.deltaT = 0.005f;
        } else if (this.character.T >= 0.52f) {
            this.character.deltaT = 0.0008f;
        }
    }

    public override void play() {
        base.play();
        this.moving = true;
        this.character.deltaT = 0.015f;
        this.character.endX = 9.21f;
        this.character.endY = 2.72f;
    }
}
