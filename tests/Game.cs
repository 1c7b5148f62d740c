using System;
using System.IO;
using CoverShooter;
using UnityEngine;
using Xunit;

// The tests share the engine's static state: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's own commands on its own scenes and returns what it printed.</summary>
static class Game {
	/// <summary>Starts the example from cleared PlayerPrefs and the statics that a fresh start has.</summary>
	public static string Begin(params string[] commands) {
		PlayerPrefs.DeleteAll();
		UIManager.defaultpage = string.Empty;
		SelectLevel._openedlevel = 1;
		GameManager.currentweapon = 1;
		AudioListener.volume = 1;
		return Capture(() => {
			Program.Start();
			foreach (string c in commands) Program.Command(c);
		});
	}

	public static string Do(params string[] commands) => Capture(() => {
		foreach (string c in commands) Program.Command(c);
	});

	/// <summary>The last screen printed.</summary>
	public static string Screen(string output) => output.Substring(output.LastIndexOf("== "));

	public static int Count(string output, string part) => output.Split(part).Length - 1;

	static string Capture(Action run) {
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { run(); } finally { Console.SetOut(console); }
		return output.ToString();
	}
}
