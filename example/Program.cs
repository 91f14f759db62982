// The start: does the host's part for the game. It builds the scene, runs the player loop at 60
// frames a second of game time as the typed commands ask, and prints the game's log and each
// answer. Options: --platform android|editor (default android), --prefs FILE (default
// player.prefs in the working directory). It ends at `quit` or at the end of its input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		EngineHost.PrefsPath = "player.prefs";
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--platform") EngineHost.Platform = args[i + 1] == "editor" ? RuntimePlatform.WindowsEditor : RuntimePlatform.Android;
			else if (args[i] == "--prefs") EngineHost.PrefsPath = args[i + 1];
		}
		EngineHost.Reset();
		GameScene.Build();
		EngineHost.Frame();
		string line;
		while (!EngineHost.HasQuit && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			try
			{
				Console.WriteLine("> " + Run(w));
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("> " + e.Message);
			}
		}
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// A name may hold spaces ("life and time"): it is every word between the command and its numbers.
	static string Name(string[] w, int trailing) { return string.Join(" ", w, 1, w.Length - 1 - trailing); }

	static string Run(string[] w)
	{
		switch (w[0])
		{
			case "tap": return Driver.Tap(Name(w, 0));
			case "press": return Driver.Press(Name(w, 0));
			case "release": return Driver.Release();
			case "key": return Driver.Key(w[1]);
			case "wait": return Driver.Wait(F(w[1]));
			case "move": return Driver.Move(Name(w, 3), F(w[w.Length - 3]), F(w[w.Length - 2]), F(w[w.Length - 1]));
			case "send": return Driver.Send(Name(w, 1), w[w.Length - 1]);
			case "show": return Driver.Show(Name(w, 0));
			case "pause": EngineHost.Pause(true); return "paused";
			case "resume": EngineHost.Pause(false); return "resumed";
			case "quit": EngineHost.Quit(); return "quit";
			default: return "commands: tap NAME, press NAME, release, key KEY, wait SECONDS, move NAME X Y Z, send NAME METHOD, show NAME, pause, resume, quit";
		}
	}
}
