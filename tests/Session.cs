using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// One engine per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Session {
	public const string Play = "tap 320 700";
	public const string Menu = "tap 200 480";
	public const string Restart = "tap 320 480";

	// Starts the game as a user does and types the commands, running each check where it stands
	// between them; returns what the game printed.
	public static string Run (params object[] steps) {
		UserInterface.soundEnabled = UserInterface.musicEnabled = true;
		return Printed(() => Program.Run(new Typist(steps)));
	}

	public static string RunInRussian (params object[] steps) {
		string lang = Environment.GetEnvironmentVariable("LANG");
		Environment.SetEnvironmentVariable("LANG", "ru_RU.UTF-8");
		try {
			return Run(steps);
		}
		finally {
			Environment.SetEnvironmentVariable("LANG", lang);
		}
	}

	public static string Printed (Action act) {
		StringWriter output = new StringWriter();
		TextWriter stdout = Console.Out;
		Console.SetOut(output);
		try {
			act();
		}
		finally {
			Console.SetOut(stdout);
		}
		return output.ToString();
	}

	// Asserts the parts are printed in this order.
	public static void InOrder (string output, params string[] parts) {
		int at = 0;
		foreach(string part in parts){
			at = output.IndexOf(part, at);
			Assert.True(at >= 0, "not printed in order: " + part + "\n" + output);
			at += part.Length;
		}
	}

	public static int Count (string output, string line) {
		return Regex.Matches(output, "^" + Regex.Escape(line) + "$", RegexOptions.Multiline).Count;
	}

	public static Player Player { get { return GameObject.FindGameObjectWithTag("Player").GetComponent<Player>(); } }
	public static Transform Model { get { return GameObject.Find("model").transform; } }

	class Typist : TextReader {
		Queue<object> steps;

		public Typist (object[] steps) {
			this.steps = new Queue<object>(steps);
		}

		public override string ReadLine () {
			while(steps.Count > 0 && steps.Peek() is Action) ((Action)steps.Dequeue())();
			return steps.Count > 0 ? (string)steps.Dequeue() : null;
		}
	}
}
