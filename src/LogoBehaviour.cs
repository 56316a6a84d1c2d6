/*
 * Startup splash: enables immersive mode, caps the frame rate, initialises ads and tests
 * connectivity in the background, then chains tweens: fade the first logo in, hold, fade it out,
 * fade in the pixel frame, play its animation, fade it out and load the intro scene.
 */
using UnityEngine;
using System.Collections;

public class LogoBehaviour : MonoBehaviour {
    public Transform pixelFrame;

    private float time = 1f;

    // Use this for initialization
    void Start() {
        SA_Singleton<ImmersiveMode>.instance.EnableImmersiveMode();
        Application.targetFrameRate = 60;
        AdManager.init();
        StartCoroutine(TestConnection());

        iTween.FadeFrom(this.gameObject, iTween.Hash("alpha", 0, "time", time, "oncomplete", "complete"));
    }

    void complete() {
        // delay is time * 3, so the first logo holds for 3 seconds before its 1-second fade.
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0, "time", time, "delay", time * 3f, "oncomplete", "completeObtaroLogo"));
    }

    void completeObtaroLogo() {
        this.pixelFrame.gameObject.SetActive(true);
        // iTween sends oncomplete to the tweened object by default, so oncompletetarget routes the
        // callback to this component, which owns the method.
        iTween.FadeFrom(this.pixelFrame.gameObject, iTween.Hash("alpha", 0, "time", time, "oncomplete", "showPixelLogo", "oncompletetarget", gameObject));
    }

    void showPixelLogo() {
        this.pixelFrame.FindChild("character").GetComponent<tk2dSpriteAnimator>().Play("pixellogo");
        this.pixelFrame.FindChild("character").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = hidelogo;
    }

    void hidelogo(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2) {
        iTween.FadeTo(this.pixelFrame.gameObject, iTween.Hash("alpha", 0, "time", time, "oncomplete", "completeAll", "oncompletetarget", gameObject));
    }

    void completeAll() {
        ScreenManager.loadScene(ScreenManager.INTRO);
    }

    /// <summary>
    /// Reports connected if the ping answers within 5 seconds. Otherwise it reports no connection.
    /// </summary>
    private static IEnumerator TestConnection() {
        float startTime = Time.timeSinceLevelLoad;
        Ping ping = new Ping("8.8.8.8");

        // A non-negative ping time counts as connected; polling waits for the end of each frame
        // between checks.
        while (true) {
            if (ping.isDone) {
                AdManager.isConnected = ping.time >= 0;
                yield break;
            }

            if (Time.timeSinceLevelLoad - startTime > 5f) {
                AdManager.isConnected = false;
                yield break;
            }
            yield return new WaitForEndOfFrame();
        }
    }
}
