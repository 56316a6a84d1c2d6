/*
 * First intro scene: an enemy moves to x 2.14 and stops while the character runs to x -9.6,
 * pausing around T 0.48 to 0.5 for the strike and the enemy's death, then the knave scene starts.
 */
using UnityEngine;

public class KnightAnimation : AbstractIntroAnimation {
    protected override void onUpdate() {
        base.onUpdate();
        this.enemy.move();
        this.character.move();
        if (this.character.T >= 1f) {
            FindObjectOfType<IntroAnimation>().playKnaveFrame();
        } else if (this.character.T >= 0.65f) {
            this.character.deltaT = 0.05f;
        } else if (this.character.T >= 0.5f) {
            if (this.character.deltaT == 0.0008f) {
                this.character.anim.Play("knight");
                this.enemy.anim.Play("slime_death");
                this.enemy.deltaT = 0f;
            }
            this.character.deltaT = 0.005f;
        } else if (this.character.T >= 0.48f) {
            this.character.deltaT = 0.0008f;
        }
        // At 0.025 per step the enemy reaches T 1 after about 40 moving frames, then stays still.
        if (this.enemy.T >= 1f) {
            this.enemy.deltaT = 0f;
        }
    }

    public override void play() {
        base.play();
        this.moving = true;
        this.character.deltaT = 0.01f;
        this.character.endX = -9.6f;
        this.character.endY = this.character.startY;
        this.enemy.deltaT = 0.025f;
        this.enemy.endX = 2.14f;
        this.enemy.endY = this.enemy.startY;
    }
}
