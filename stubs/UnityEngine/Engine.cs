// Stand-in only, not part of Unity's API: the engine's loop, which the host program drives.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		// The level builders Application.LoadLevel picks from.
		public static List<Action> levels = new List<Action>();
		public static int pending = -1;
		public static bool quit;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		// The lines drawn by the last repaint.
		public static List<string> drawn = new List<string>();
		static Vector3? tap;
		static bool repaint, tapTaken;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// A tap at (x, y), from the top left, for the next frame.
		public static void Tap (float x, float y) {
			tap = new Vector3(x, y, 0);
		}

		public static void Frame () {
			List<MonoBehaviour> fresh = Active<MonoBehaviour>().FindAll(b => !b.started);
			foreach(MonoBehaviour b in fresh) Call(b, "Awake");
			foreach(MonoBehaviour b in fresh){
				b.started = true;
				Call(b, "Start");
			}
			if(Time.timeScale > 0){
				Broadcast("FixedUpdate");
				Triggers();
			}
			Broadcast("Update");
			Broadcast("LateUpdate");
			repaint = tapTaken = false;
			Broadcast("OnGUI");
			repaint = true;
			drawn.Clear();
			Broadcast("OnGUI");
			tap = null;
			Time.time += Time.deltaTime;
			if(pending >= 0){
				GameObject.all.Clear();
				levels[pending]();
				pending = -1;
			}
		}

		// The components of type T on active objects, objects in the order they were made.
		public static List<T> Active<T> () where T : Component {
			List<T> list = new List<T>();
			foreach(GameObject o in GameObject.all.ToArray()){
				if(o.activeInHierarchy) foreach(Component c in o.components) if(c is T) list.Add((T)c);
			}
			return list;
		}

		static void Broadcast (string message) {
			foreach(MonoBehaviour b in Active<MonoBehaviour>()) Call(b, message);
		}

		internal static void Send (GameObject o, string message, object arg) {
			foreach(Component c in o.components.ToArray()) if(c is MonoBehaviour) Call((MonoBehaviour)c, message, arg);
		}

		static void Call (MonoBehaviour b, string message, params object[] args) {
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(b.enabled && m != null) m.Invoke(b, args);
		}

		// OnTriggerEnter on the first step two boxes overlap, OnTriggerStay on every step, to both.
		static void Triggers () {
			List<Collider> all = Active<Collider>();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for(int i = 0; i < all.Count; i++){
				for(int j = i + 1; j < all.Count; j++){
					Collider a = all[i], b = all[j];
					if(!(a.isTrigger || b.isTrigger) || !a.Overlaps(b, Vector3.zero)) continue;
					now.Add((a, b));
					if(!touching.Contains((a, b))){
						Send(a.gameObject, "OnTriggerEnter", b);
						Send(b.gameObject, "OnTriggerEnter", a);
					}
					Send(a.gameObject, "OnTriggerStay", b);
					Send(b.gameObject, "OnTriggerStay", a);
				}
			}
			touching = now;
		}

		internal static bool Pressed (Rect r) {
			if(repaint || tapTaken || tap == null || !r.Contains(tap.Value.x, tap.Value.y)) return false;
			return tapTaken = true;
		}

		internal static void Draw (string kind, string text, Rect r) {
			if(repaint) drawn.Add(string.Format("{0} {1} {2:0.#},{3:0.#} {4:0.#}x{5:0.#}", kind, text.Replace("\n", " / "), r.x, r.y, r.width, r.height));
		}
	}
}
