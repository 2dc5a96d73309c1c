using System;
using System.IO;
using UnityEngine;
using Xunit;

// One engine per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Session {
	public const string Play = "tap 320 700\n";

	// Starts the game as a user does, types the commands and returns what it printed.
	public static string Run (string commands) {
		UserInterface.soundEnabled = UserInterface.musicEnabled = true;
		StringWriter output = new StringWriter();
		TextWriter stdout = Console.Out;
		Console.SetOut(output);
		try {
			Program.Run(new StringReader(commands));
		}
		finally {
			Console.SetOut(stdout);
		}
		return output.ToString();
	}
}
