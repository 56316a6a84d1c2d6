/*
 * Dragon scene: the character drops vertically to y 0, creeping over the last 4 percent; on
 * arrival the dragon animation plays, and a second later the title logo appears, whose completion
 * ends the intro.
 */
using UnityEngine;
using System.Collections;

public class DragonAnimation : AbstractIntroAnimation {
    public Transform title;

    protected override void onUpdate() {
        base.onUpdate();
        this.character.move();
        if (this.character.T >= 1f) {
            // Checked before deltaT is zeroed below, so the animation and title coroutine start
            // only once; afterwards the actor stays put at T just past 1.
            if (this.character.deltaT != 0f) {
                this.character.anim.Play("dragon");
                StartCoroutine(showTitle());
            }
            this.character.deltaT = 0f;
        } else if (this.character.T >= 0.96f) {
            this.character.deltaT = 0.0006f;
        }
    }

    public override void play() {
        base.play();
        this.moving = true;
        this.character.deltaT = 0.005f;
        this.character.endX = this.character.startX;
        this.character.endY = 0f;
    }

    IEnumerator showTitle() {
        yield return new WaitForSeconds(1f);
        this.title.gameObject.SetActive(true);
        this.title.GetComponent<tk2dSpriteAnimator>().Play("logo");
        this.title.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = completeIntro;
    }

    private void completeIntro(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2) {
        FindObjectOfType<IntroAnimation>().complete();
    }
}
