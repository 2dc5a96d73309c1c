// Stand-in for Unity's engine (not Unity itself): camera, sound, animation, assets and the GUI,
// which is drawn as lines of text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float fov = 60;

		public static Camera main {
			get {
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}
		public static Camera mainCamera { get { return main; } }
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public bool loop;
		public AudioClip clip;

		public void Play () {
			// This prints even when the source is disabled and ignores loop, unlike Unity, which
			// does not play a disabled AudioSource.
			PlayClipAtPoint(clip, transform.position);
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Console.WriteLine("sound " + clip.name);
		}
	}

	public class AnimationState {
		public float speed = 1;
		internal float start;
	}

	// Every clip lasts one second of game time at speed 1.
	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string current;

		public AnimationState this[string name] {
			get {
				if(!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public bool IsPlaying (string name) {
			return name == current && (Time.time - this[name].start) * this[name].speed < 1;
		}

		public void Play (string name) {
			if(IsPlaying(name)) return;
			current = name;
			this[name].start = Time.time;
		}

		public void CrossFade (string name) {
			// No blending happens here, unlike Unity, which fades from the playing clip; it starts
			// the clip as Play does.
			Play(name);
		}
	}

	public static class Resources {
		// An AudioClip for each file in Resources/<path> beside the program.
		public static Object[] LoadAll (string path) {
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			return Directory.GetFiles(dir).Select(f => (Object)new AudioClip { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
		}
	}

	// A blank placeholder: only its name is drawn.
	public class Texture2D : Object {
	}

	public enum TextAnchor { MiddleLeft, MiddleCenter }

	public enum ScaleMode { StretchToFill }

	public class GUIStyle {
		public TextAnchor alignment;
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI {
		public static GUISkin skin;

		public static void Label (Rect position, string text) { Engine.Draw("label", text, position); }
		public static void Label (Rect position, string text, GUIStyle style) { Engine.Draw("label", text, position); }
		public static void Box (Rect position, string text) { Engine.Draw("box", text, position); }
		public static void DrawTexture (Rect position, Texture2D image) { Engine.Draw("texture", image.name, position); }
		public static void DrawTexture (Rect position, Texture2D image, ScaleMode scaleMode) { DrawTexture(position, image); }

		public static bool Button (Rect position, Texture2D image, GUIStyle style) {
			Engine.Draw("button", image.name, position);
			return Engine.Pressed(position);
		}
	}
}
