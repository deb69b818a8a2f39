using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>Starts the player afresh and runs its typed commands, returning what they print.</summary>
public static class Play {

	public static string Start(int coins = 0, bool tutorialShown = true) {
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "doctorgame-tests-prefs.txt");
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Coins", coins);
		PlayerPrefs.SetInt("HasBookShownOnce", tutorialShown ? 1 : 0);
		Constants.isSoundActive = 1;
		Constants.PatientSelected = Constants.NailsCount = Constants.totalWaxCount = Constants.isInjection = 0;
		Player.Paced = false;
		return Capture(Player.Start);
	}

	public static string Do(params string[] commands) {
		return Capture(() => Array.ForEach(commands, c => Player.Execute(c)));
	}

	/// <summary>From the main menu into the game play scene with a patient of these tasks.</summary>
	public static void GamePlay(int level, params Constants.Task[] tasks) {
		Start();
		Do("press OnPlayPressed");
		Treat(level, tasks);
	}

	/// <summary>From problem info into the game play scene with a patient of these tasks.</summary>
	public static void Treat(int level, params Constants.Task[] tasks) {
		List<CategoryTask> list = new List<CategoryTask>();
		Array.ForEach(tasks, t => list.Add(new CategoryTask(t)));
		Util.GetGameStateScript().SelectedPatient = new PatientModel { Id = 1, ModelId = 1, Level = level, Task = list };
		Do("press OnOkPressed");
	}

	public static GameObject Find(string name) {
		return Engine.Objects.Find(o => o.name == name);
	}

	public static PatientModel Patient {
		get { return Util.GetGameStateScript().SelectedPatient; }
	}

	private static string Capture(Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
