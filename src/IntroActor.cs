/*
 * Moves an actor along a straight line from start to end as T grows by deltaT per move() call;
 * scene scripts set the endpoints and change deltaT to pace it.
 */
using UnityEngine;

public class IntroActor : MonoBehaviour {

    public float startX;

    public float startY;

    public float endX;

    public float endY;

    public float deltaT;

    public float T;

    public tk2dSpriteAnimator anim;

    public int delay;

    void Start() {
        this.anim = GetComponent<tk2dSpriteAnimator>();
    }

    // Update is called once per frame
    void Update() {
    }

    public void move() {
        // Post-decrement: with delay 5 the first six calls do nothing, with the default 0 just the
        // first. Position uses T before it is increased, and T isn't clamped, so callers stop
        // motion by setting deltaT to 0.
        if (this.delay-- < 0) {
            setX(startX + (endX - startX) * T);
            setY(startY + (endY - startY) * T);
            this.T += this.deltaT;
        }
    }

    public void setX(float x) {
        Vector3 position = this.transform.position;
        position.x = x;
        this.transform.position = position;
    }

    protected void setScaleX(float x) {
        Vector3 localScale = this.transform.localScale;
        localScale.x = x;
        this.transform.localScale = localScale;
    }

    protected void setY(float y) {
        Vector3 position = this.transform.position;
        position.y = y;
        this.transform.position = position;
    }

    protected void setXY(float x, float y) {
        setX(x);
        setY(y);
    }
}
