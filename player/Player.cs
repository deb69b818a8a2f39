/*
 * Runs the game from console commands, one line at a time. Main calls Start, which registers the
 * scenes, asks for the launch scene and runs three frames, then hands each line read to Execute
 * until input ends or quit is typed. Each command acts only through Engine: press sends a method
 * name to the live behaviours, and tap and drag move the touch point onto objects. Every command
 * then runs a few frames of STEP seconds, so its effects show before the next line is read.
 */
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

/// <summary>
/// Does the engine's part: starts in the launch scene, runs frames and turns typed commands into
/// button presses, touches and waiting.
/// </summary>
public static class Player {

	public const float STEP = 1f / 30;
	private const float LONG_TOUCH = 0.6f;

	/// <summary>Whether wait keeps to the pace of the clock.</summary>
	public static bool Paced = true;

	public static void Main() {
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && Execute(line)) {
		}
	}

	public static void Start() {
		Scenes.Register();
		Application.LoadLevel("SceneLaunch");
		Frames(3);
	}

	/// <summary>Carries out one command; false on quit.</summary>
	public static bool Execute(string line) {
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return true;
		}
		try {
			// Keying on the word and the word count sends a wrong arity, such as "tap" giving
			// "tap/1", to the usage text instead of indexing past the array.
			switch (words[0] + "/" + words.Length) {
				case "look/1":
					Look();
					break;
				case "press/2":
					Console.WriteLine(Engine.Press(words[1]) ? "pressed " + words[1] : "no behaviour has " + words[1]);
					Frames(2);
					break;
				case "tap/2":
					Touch(words[1], null);
					break;
				case "drag/3":
					Touch(words[1], words[2]);
					break;
				case "wait/2":
					Wait(float.Parse(words[1]));
					break;
				case "quit/1":
					return false;
				default:
					Console.WriteLine("commands: look, press METHOD, tap OBJECT, drag TOOL PART, wait SECONDS, quit");
					break;
			}
		} catch (Exception e) {
			Console.WriteLine("error: " + e.Message);
		}
		return true;
	}

	private static void Look() {
		Console.WriteLine("scene " + Engine.SceneName);
		foreach (GameObject go in Engine.Objects) {
			string line = "  " + go.name;
			tk2dTextMesh mesh = go.GetComponent<tk2dTextMesh>();
			tk2dSprite sprite = go.GetComponent<tk2dSprite>();
			if (mesh != null) {
				line += " \"" + mesh.text + "\"";
			}
			if (sprite != null) {
				line += " #" + sprite.spriteId + (sprite.color.a < 1 ? " alpha " + sprite.color.a.ToString("0.0") : string.Empty);
			}
			if (sprite is tk2dAnimatedSprite && ((tk2dAnimatedSprite)sprite).isPlaying) {
				line += " (playing)";
			}
			Console.WriteLine(line);
		}
	}

	/// <summary>A tap on one object, or a drag of a tool held past the long touch onto another.</summary>
	private static void Touch(string touched, string target) {
		Vector3 from = Place(touched);
		Vector3 to = target == null ? from : Place(target);
		Engine.SetTouch(true, from);
		Frames(1);
		if (target != null) {
			// The hold lasts about LONG_TOUCH seconds, which is longer than TouchHandler's 0.5 s,
			// so the touch turns long before the point moves.
			Frames((int)(LONG_TOUCH / STEP));
			Engine.SetTouch(true, to);
			Frames(1);
		}
		Engine.SetTouch(false, to);
		Frames(2);
		Console.WriteLine((target == null ? "tapped " : "dragged " + touched + " to ") + (target ?? touched));
	}

	private static Vector3 Place(string name) {
		GameObject go = Engine.Objects.Find(o => o.name == name);
		if (go == null) {
			throw new ArgumentException("no object named " + name);
		}
		BoxCollider box = go.GetComponent<BoxCollider>();
		// Box never sets a center, so for the scene's parts this adds zero and the touch aims at
		// the object's position.
		return go.transform.position + (box != null ? box.center : new Vector3());
	}

	private static void Wait(float seconds) {
		Stopwatch clock = Stopwatch.StartNew();
		// The 1e-4 slack keeps float rounding from dropping the last frame when i * STEP comes out
		// a hair above seconds.
		for (int i = 1; i * STEP <= seconds + 1e-4f; i++) {
			Frames(1);
			// ahead is how far simulated time runs in front of real time, in milliseconds; it is
			// negative when frames ran late, and then no sleep happens.
			int ahead = (int)(i * STEP * 1000 - clock.ElapsedMilliseconds);
			if (Paced && ahead > 0) {
				Thread.Sleep(ahead);
			}
		}
		Console.WriteLine("waited " + seconds + " s");
	}

	private static void Frames(int count) {
		for (int i = 0; i < count; i++) {
			Engine.Frame(STEP);
		}
	}
}
