// Stand-in for the Unity engine (UnityEngine): objects, components and the scene graph, in their
// plainest form. Instantiate clones a whole object like Unity does; Destroy takes effect at the end
// of the frame (see Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		[NonSerialized] string objectName;
		[NonSerialized] internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public static Object Instantiate(Object original) {
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject clone = source.cloneTree(map);
			clone.transform.parentLink = null;
			foreach (KeyValuePair<object, object> pair in map.ToList()) {
				if (pair.Key is Component) Engine.copyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			clone.name = source.name + "(Clone)";
			Engine.wake(clone);
			return (Object)map[original];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object clone = Instantiate(original);
			Transform t = clone is Component ? ((Component)clone).transform : ((GameObject)clone).transform;
			t.position = position;
			t.rotation = rotation;
			return clone;
		}

		public static void Destroy(Object obj) { Engine.destroyLater(obj); }

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

		public static T[] FindObjectsOfType<T>() where T : Object {
			return Engine.live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] bool active = true;
		/// <summary>Host side: a prefab is kept outside the scene.</summary>
		[NonSerialized] public bool isPrefab;

		public GameObject(string name) {
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.isPrefab; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null ? !isPrefab : transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			active = value;
			if (value) Engine.wake(this);
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.wake(this);
			return component;
		}

		/// <summary>
		/// A name containing '/' is matched whole against one object's name here, whereas Unity's
		/// GameObject.Find reads it as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) {
			return Engine.live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value) {
			bool received = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList()) {
				received |= Engine.call(mb, methodName, value);
			}
			// No receiver throws here, whereas Unity's SendMessage only logs an error for that.
			if (!received) throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
		}

		internal GameObject cloneTree(Dictionary<object, object> map) {
			GameObject clone = new GameObject(name) { tag = tag, layer = layer, active = active };
			map[this] = clone;
			map[transform] = clone.transform;
			foreach (Component c in components.Skip(1)) {
				Component copy = (Component)Activator.CreateInstance(c.GetType());
				copy.gameObject = clone;
				clone.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in transform.children) {
				child.gameObject.cloneTree(map).transform.parentLink = clone.transform;
			}
			return clone;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		public void SendMessageUpwards(string methodName, object value) {
			for (Transform t = transform; t != null; t = t.parent) {
				foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList()) {
					Engine.call(mb, methodName, value);
				}
			}
		}
	}

	public class Transform : Component {
		Vector3 worldPosition;
		Quaternion worldRotation = Quaternion.identity;
		/// <summary>
		/// A plain field here: a parent's scale changes neither the size nor the place of its
		/// children, unlike in Unity.
		/// </summary>
		public Vector3 localScale = Vector3.one;
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return worldPosition; }
			set {
				Vector3 delta = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) child.position = child.position + delta;
			}
		}

		/// <summary>
		/// Setting the rotation leaves the children as they are here, whereas in Unity they turn
		/// with the parent, around it and in their own rotation.
		/// </summary>
		public Quaternion rotation { get { return worldRotation; } set { worldRotation = Quaternion.Euler(value.eulerAngles); } }

		public Quaternion localRotation {
			get { return parent == null ? rotation : Quaternion.Euler(rotation.eulerAngles - parent.rotation.eulerAngles); }
			set { rotation = parent == null ? value : Quaternion.Euler(value.eulerAngles + parent.rotation.eulerAngles); }
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent { get { return parentTransform; } set { parentLink = value; } }

		internal Transform parentLink {
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		internal Transform root { get { Transform t = this; while (t.parent != null) t = t.parent; return t; } }

		/// <summary>
		/// Only a direct child with that exact name is found here, whereas Unity's Transform.Find
		/// also follows paths with '/'.
		/// </summary>
		public Transform FindChild(string childName) { return children.FirstOrDefault(c => c.name == childName); }

		public void Rotate(Vector3 axis, float angle) { rotation = Quaternion.Euler(rotation.eulerAngles + axis * angle); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Engine.startCoroutine(this, routine); }
	}

	public class Renderer : Component {
		public bool enabled = true;
		/// <summary>Host side: the size of the (blank) sprite, unturned and unscaled.</summary>
		public Vector2 spriteSize = new Vector2(1, 1);

		public Bounds bounds {
			get {
				float a = transform.rotation.eulerAngles.z * Mathf.Deg2Rad;
				float w = spriteSize.x * Mathf.Abs(transform.localScale.x), h = spriteSize.y * Mathf.Abs(transform.localScale.y);
				return new Bounds { center = transform.position, size = new Vector3(Mathf.Abs(w * Mathf.Cos(a)) + Mathf.Abs(h * Mathf.Sin(a)), Mathf.Abs(w * Mathf.Sin(a)) + Mathf.Abs(h * Mathf.Cos(a)), 0) };
			}
		}
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		public Vector2 center;
	}

	public class AudioClip : Object {
		/// <summary>
		/// Every clip lasts 120 seconds unless set, whereas Unity takes the length from the audio
		/// data.
		/// </summary>
		public float length = 120f;
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		/// <summary>Seconds into the clip; runs on while playing (see Engine).</summary>
		public float time;
		public bool isPlaying { get; private set; }
		/// <summary>Host side: the names of the one-shot clips played, newest last.</summary>
		[NonSerialized] public List<string> shots = new List<string>();

		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip shot) { if (shot != null) shots.Add(shot.name); }
	}
}
