using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of sparkles: arrow trails, and the fame stars that fly to the fame counter.
/// </summary>
public class StarManager : MonoBehaviour {
	public static StarManager Instance;
	public Transform sparkle;
	public Transform fameCounter;
	public int stars = 5;
	public int flightFrames = 30;
	private Queue<Transform> queue = new Queue<Transform>();

	void Awake() {
		Instance = this;
	}

	public Transform getSparkleFromQueue() {
		Transform part = queue.Count > 0 ? queue.Dequeue() : Instantiate(sparkle) as Transform;
		part.gameObject.SetActive(true);
		return part;
	}

	public void putSparkleToQueue(Transform part) {
		part.gameObject.SetActive(false);
		queue.Enqueue(part);
	}

	public void showFameStars(Vector3 from) {
		StartCoroutine(flyStars(from));
	}

	private IEnumerator flyStars(Vector3 from) {
		List<Transform> flying = new List<Transform>();
		for (int i = 0; i < stars; i++) {
			flying.Add(getSparkleFromQueue());
		}
		for (int frame = 1; frame <= flightFrames; frame++) {
			for (int i = 0; i < flying.Count; i++) {
				// Each star leaves a little later than the one before.
				flying[i].position = Vector3.Lerp(from, fameCounter.position, (float)(frame - i * 2) / (flightFrames - stars * 2));
			}
			yield return null;
		}
		foreach (Transform star in flying) putSparkleToQueue(star);
		FindObjectOfType<QuestView>().starFinish();
	}
}
