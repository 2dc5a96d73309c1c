// Stand-in for Unity's engine (not Unity itself): the application, screen, time, input and device.
using System;

namespace UnityEngine {
	public enum SystemLanguage { English, Russian }

	public static class Application {
		public static SystemLanguage systemLanguage {
			get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.English; }
		}

		public static bool isLoadingLevel { get { return Engine.pending >= 0; } }

		// The level is replaced at the end of the frame.
		public static void LoadLevel (int index) {
			Engine.pending = index;
		}

		public static void Quit () {
			Engine.quit = true;
		}
	}

	public static class Screen {
		public static int width = 640;
		public static int height = 960;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Time {
		public static float time;
		public static float timeScale = 1;
		public static float deltaTime { get { return timeScale / 60; } }
	}

	public enum KeyCode { K, LeftArrow, RightArrow, UpArrow, DownArrow }

	public static class Input {
		public static Vector3 acceleration;

		public static bool GetKey (KeyCode key) {
			return Engine.keys.Contains(key);
		}

		// From the held arrow keys, -1..1.
		public static float GetAxis (string axisName) {
			if(axisName == "Horizontal") return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
			return (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
		}
	}

	// The device log is standard error.
	public static class Handheld {
		public static void Vibrate () { Console.Error.WriteLine("vibrate"); }
	}

	public static class Debug {
		public static void Log (object message) { Console.Error.WriteLine(message); }
	}
}
