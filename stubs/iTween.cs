// Stand-in for iTween, a Unity tween script: after "delay" plus "time" seconds it sends "oncomplete"
// to "oncompletetarget" (else to the tweened object). MoveFrom starts the object at the "x" given and
// brings it back to its own x; fades change nothing visible, since there is no art.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void FadeFrom(GameObject target, Hashtable args) { launch(target, args, false); }
	public static void FadeTo(GameObject target, Hashtable args) { launch(target, args, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { launch(target, args, true); }

	static void launch(GameObject target, Hashtable args, bool move) {
		iTween tween = target.AddComponent<iTween>();
		tween.StartCoroutine(tween.run(args, move));
	}

	static float number(Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f; }

	IEnumerator run(Hashtable args, bool move) {
		float toX = transform.position.x, fromX = move ? number(args, "x") : toX, time = number(args, "time");
		moveX(fromX);
		if (number(args, "delay") > 0) yield return new WaitForSeconds(number(args, "delay"));
		float start = Time.timeSinceLevelLoad;
		while (Time.timeSinceLevelLoad - start < time) {
			moveX(fromX + (toX - fromX) * (Time.timeSinceLevelLoad - start) / time);
			yield return null;
		}
		moveX(toX);
		Destroy(this);
		GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
		if (args.ContainsKey("oncomplete")) receiver.SendMessage((string)args["oncomplete"]);
	}

	void moveX(float x) {
		Vector3 position = transform.position;
		position.x = x;
		transform.position = position;
	}
}
