/*
 * A rising particle: each ember spawns at a random x across the play area, somewhere between y -7
 * and -5, climbs straight up and destroys itself once it reaches the top at 5.
 */
using UnityEngine;

public class EmberBehaviour : AbstractMoveEntity {

    // Use this for initialization
    public override void onStart() {
        base.onStart();
        Vector3 position = this.transform.position;
        position.x = UnityEngine.Random.Range(Game.left, Game.right);
        position.y = UnityEngine.Random.Range(-7f, -5f);
        position.z = -1f;
        this.transform.position = position;
        this.direction = new Vector2(0f, 1f);
        // Vertical speed lies between 0.02 and 0.08 (a random 1 to 4 divided by 50).
        this.speed = new Vector2(0f, UnityEngine.Random.Range(1f, 4f) / 50f);
        this.top = 5f;
    }

    // Update is called once per frame
    public override void onUpdate() {
        base.onUpdate();
        if (this.reachTop()) {
            Destroy(this.gameObject);
        }
    }
}
