// Stand-in for Unity's engine (not Unity itself): objects, components and the transform hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		// Takes a game object, with its children, out of the scene.
		public static void Destroy (Object obj) {
			// Removal happens at once and a component argument is ignored, unlike Unity, which
			// destroys at the end of the frame and can destroy a single component.
			GameObject go = obj as GameObject;
			if(go == null) return;
			go.transform.parent = null;
			Remove(go.transform);
		}

		static void Remove (Transform t) {
			GameObject.all.Remove(t.gameObject);
			for(int i = 0; i < t.childCount; i++) Remove(t.GetChild(i));
		}
	}

	public class GameObject : Object {
		// The scene: every live object in the order it was made.
		public static List<GameObject> all = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			foreach(Component c in components) if(c is T) return (T)c;
			return null;
		}

		/// <summary>
		/// Awake waits for the next engine frame here, unlike Unity, which calls it inside
		/// AddComponent on an active object.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find (string name) {
			return all.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			// An undefined tag gives null in this stub, unlike Unity, which throws.
			return all.Find(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	// Keeps its place and turn relative to the parent, so children move and turn with it.
	public class Transform : Component {
		public Vector3 localPosition;
		Quaternion turn = Quaternion.identity;
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		// Normalised when set, as the engine does: a zero quaternion is no turn at all.
		public Quaternion localRotation {
			get { return turn; }
			set {
				double m = Math.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
				turn = m < 1e-6 ? Quaternion.identity : new Quaternion((float)(value.x / m), (float)(value.y / m), (float)(value.z / m), (float)(value.w / m));
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if(parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children[index];
		}

		public void Rotate (Vector3 eulers) {
			localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}

		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			double pitch = Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z)), yaw = Math.Atan2(d.x, d.z);
			rotation = Quaternion.Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}

		public void DetachChildren () {
			foreach(Transform c in children.ToArray()) c.parent = null;
		}
	}
}
