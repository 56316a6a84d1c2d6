/*
 * Shared base for the intro scenes: play() finds the "character" actor and any "enemy", records
 * their start positions, and a subclass then sets moving so Update hands each frame to its
 * onUpdate.
 */
using UnityEngine;

public class AbstractIntroAnimation : MonoBehaviour {
    protected IntroActor character;

    protected IntroActor enemy;

    protected float time;

    protected bool moving;

    // Use this for initialization
    void Start() {
    }

    protected virtual void onUpdate() {
    }

    // Update is called once per frame
    void Update() {
        if (this.moving) {
            this.onUpdate();
        }
    }

    public virtual void play() {
        this.character = GameObject.Find("character").GetComponent<IntroActor>();
        // With no active "enemy" object the field stays null, so only subclasses that never touch
        // enemy suit such a frame.
        if (GameObject.Find("enemy")) {
            this.enemy = GameObject.Find("enemy").GetComponent<IntroActor>();
            this.enemy.startX = this.enemy.transform.position.x;
            this.enemy.startY = this.enemy.transform.position.y;
        }
        this.character.startX = this.character.transform.position.x;
        this.character.startY = this.character.transform.position.y;
    }
}
