using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

// The host's part: loads the menu, then drives frames from typed commands, one a line.
public static class Program {
	public static void Main () {
		Run(Console.In);
	}

	public static void Run (TextReader input) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.levels.Clear();
		Engine.levels.Add(Levels.Menu);
		Engine.levels.Add(Levels.Flight);
		Engine.quit = false;
		Engine.keys.Clear();
		Engine.drawn.Clear();
		GameObject.all.Clear();
		Input.acceleration = Vector3.zero;
		Time.time = 0;
		Time.timeScale = 1;
		// The same typed session plays the same way each time.
		UnityEngine.Random.seed = 1;
		Application.LoadLevel(0);
		while(Engine.drawn.Count == 0) Step();
		string line;
		while(!Engine.quit && (line = input.ReadLine()) != null){
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				switch(w.Length > 0 ? w[0] : ""){
				case "wait":
					// Seconds become frames: wait 0.5 gives 30, wait 0.033 rounds 1.98 to 2, and
					// zero or less gives none.
					for(int i = (int)Math.Round(float.Parse(w[1]) * 60); i > 0 && !Engine.quit; i--) Step();
					break;
				case "tap":
					Engine.Tap(float.Parse(w[1]), float.Parse(w[2]));
					Step();
					break;
				case "keys":
					Engine.keys.Clear();
					foreach(string k in w.Skip(1)) Engine.keys.Add(Enum.Parse<KeyCode>(k));
					break;
				case "tilt":
					Input.acceleration = new Vector3(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3]));
					break;
				case "show":
					Show();
					break;
				default:
					throw new FormatException();
				}
			}
			catch(Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException){
				Console.WriteLine("unknown command: " + line);
			}
		}
	}

	static void Step () {
		Engine.Frame();
		if(Engine.quit) Console.WriteLine("quit");
	}

	static void Show () {
		foreach(string l in Engine.drawn) Console.WriteLine(l);
		Console.WriteLine("audio: " + string.Join(", ", Engine.Active<AudioSource>().Where(a => a.enabled).Select(a => a.name)));
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if(player != null) Console.WriteLine("player {0} camera {1} fov {2:0.#}", Point(player.transform.position), Point(Camera.main.transform.position), Camera.main.fov);
	}

	static string Point (Vector3 v) {
		return string.Format("{0:0.#},{1:0.#},{2:0.#}", v.x, v.y, v.z);
	}
}
