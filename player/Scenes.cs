/*
 * Builds every scene of the game as plain objects. Register maps each scene name, and the
 * GameState resource, to a builder that Engine runs when that name is loaded. Each builder makes
 * objects with Make and adds sprites, text meshes, colliders and clips through the helpers at the
 * bottom. It then hands the objects to the scene's scripts, either through public fields or by
 * field name through Set. Positions are local to the parent given to Make, so nested parts are
 * laid out around their holder, and objects made inactive are built but not woken with their
 * scene.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene's objects, names, tags, colliders, clips and wiring that its scripts look up
/// or bind. Sprites are blank: an id, and the names a script asks for.
/// </summary>
public static class Scenes {

	/// <summary>
	/// This must run before the first load: Engine looks a name up only when the load happens at
	/// the end of a frame, and a name with no builder throws KeyNotFoundException there.
	/// </summary>
	public static void Register() {
		Engine.RegisterScene("SceneLaunch", () => Make("PlayHaven").AddComponent<PlayHavenCustomHandler>());
		Engine.RegisterScene("SceneMainMenu", MainMenu);
		Engine.RegisterScene("SceneTutorial", Tutorial);
		Engine.RegisterScene("SceneProblemInfo", ProblemInfo);
		Engine.RegisterScene("SceneGamePlay", GamePlay);
		Engine.RegisterScene("SceneLevelComplete", LevelComplete);
		Engine.RegisterScene("SceneLevelFail", () => Make("LevelFail").AddComponent<LevelFailScript>());
		Engine.RegisterResource("GameState", () => {
			// The GameState tag is what Util.GetGameStateScript searches for; Engine.Load builds
			// this object once through Prefab and keeps it for every later load of the name.
			GameObject gameState = Make("GameState", null, 0, 0, "GameState");
			gameState.AddComponent<GameState>();
			return gameState;
		});
	}

	private static void MainMenu() {
		MainMenuScript menu = Make("MainMenu").AddComponent<MainMenuScript>();
		// Set reaches lblScore by name, so renaming that field breaks this scene's build.
		Set(menu, "lblScore", Text("lblScore", null, "Coins:"));
		menu.PlayButton = Make("PlayButton", null, 640, 300);
		menu.PlayButton.AddComponent<ScaleUpDownAnimation>();
		menu.sound = Sprite(Make("sound", null, 1200, 700), 2);
		Make("Doctor", null, 300, 400).AddComponent<MainSceenObjectRotation>();
		Make("Background").AddComponent<ScreenResolutionHandler>();
	}

	private static void Tutorial() {
		TutorialScript tutorial = Make("Tutorial").AddComponent<TutorialScript>();
		tutorial.headingOne = Text("headingOne", null, string.Empty);
		tutorial.txtOne = Text("txtOne", null, string.Empty);
		tutorial.toolOne = Sprite(Make("toolOne"), 0);
		tutorial.headingTwo = Text("headingTwo", null, string.Empty);
		tutorial.txtTwo = Text("txtTwo", null, string.Empty);
		tutorial.toolTwo = Sprite(Make("toolTwo"), 0);
		// BackButton starts inactive while NextButton is active, so only the back button's
		// behaviours stay unwoken when the scene loads.
		tutorial.BackButton = Make("BackButton", null, 100, 60, null, false);
		tutorial.NextButton = Make("NextButton", null, 1180, 60);
		tutorial.BackButton.AddComponent<ScaleUpDownAnimationForBlueButtons>();
		tutorial.NextButton.AddComponent<ScaleUpDownAnimationForBlueButtons>();
		tutorial.Sound = Make("Sound");
		tutorial.SoundOff = Make("SoundOff", null, 0, 0, null, false);
	}

	private static void ProblemInfo() {
		ProblemInfoScript info = Make("ProblemInfo").AddComponent<ProblemInfoScript>();
		info.ProblemTextHeading = Make("ProblemTextHeading");
		info.Lines = Make("Lines");
		// Makes one Problem text and one Line sprite for each task number from 1 to
		// LevelManagerScript.TOTAL_TASK, so the names run Problem1, Line1 and on; the texts hang
		// under ProblemTextHeading and the lines under Lines.
		for (int i = 1; i <= LevelManagerScript.TOTAL_TASK; i++) {
			Text("Problem" + i, info.ProblemTextHeading.transform, string.Empty);
			Sprite(Make("Line" + i, info.Lines.transform), 0);
		}
		info.Character = Sprite(Make("Character", null, 300, 400), 0);
		Make("OK", null, 1100, 100).AddComponent<ScaleUpDownAnimationTIK>();
	}

	private static void GamePlay() {
		GamePlaySceneScript scene = Make("GamePlay").AddComponent<GamePlaySceneScript>();
		scene.toyGameObj = Make("toy", null, 1150, 600);
		scene.toyGameObj.AddComponent<ToyScript>();
		// The toy's clip lasts 2 seconds, plays once, is not started here, and sends onCryComplete
		// to the toy's behaviours when it ends.
		Clip(scene.toyGameObj, 2, WrapMode.Once, "onCryComplete", false);
		scene.CharBoy = Sprite(Make("CharBoy", null, 640, 384, "PatientChildBoy"), 0);
		scene.CharGirl = Sprite(Make("CharGirl", null, 640, 384, "PatientChildGirl"), 8);

		// What the parts share: the smiles and eyes that change when every task is done.
		GameObject smile = Sprite(Make("smile", null, 640, 420, "smile"), 0, "smile-santa-girl", "Elf-girl-smile", "elf-boy-smile", "santa-smile");
		// These eye objects and SecondSmile are shared: the part builder below hands the same
		// HappyEyes, SadEyes, EyeCover and SecondSmile to every InfectedPart.
		GameObject secondSmile = Sprite(Make("SecondSmile", null, 640, 410), 0);
		GameObject happyEyes = Sprite(Make("HappyEyes", null, 640, 534, null, false), 0);
		GameObject sadEyes = Sprite(Make("SadEyes", null, 640, 534), 0);
		GameObject eyeCover = Sprite(Make("EyeCover", null, 640, 534, null, false), 0);

		GameObject patient = Make("Patient", null, 640, 384);
		problemscript problems = patient.AddComponent<problemscript>();
		// Positions are local, so RedEyes at (0,150) inside Patient at (640,384) sits at
		// (640,534), the height of the eye sprites above; rightEye at (-40,0) within it lands at
		// (600,534).
		GameObject redEyes = Make("RedEyes", patient.transform, 0, 150);
		Set(problems, "RedEyes", redEyes);
		Set(problems, "smile", smile);
		// Every infected part is a sprite with id 0 and a 40-unit box collider, which gives
		// Player's tap and drag a place to aim. mType and mAbstractType both start as the given
		// task.
		Func<string, Transform, float, float, Constants.Task, bool, InfectedPart> part = (name, parent, x, y, type, active) => {
			InfectedPart infected = Box(Sprite(Make(name, parent, x, y, null, active), 0), 40).AddComponent<InfectedPart>();
			infected.mType = infected.mAbstractType = type;
			infected.HappyEyes = happyEyes;
			infected.SadEyes = sadEyes;
			infected.EyeCover = eyeCover;
			infected.SecondSmile = secondSmile;
			return infected;
		};
		part("rightEye", redEyes.transform, -40, 0, Constants.Task.RedEyes, false);
		part("leftEye", redEyes.transform, 40, 0, Constants.Task.RedEyes, false);
		// Both wax parts start active, and each gets the same four sprite names appended after the
		// none that Sprite added.
		foreach (InfectedPart wax in new[] { part("noseWax", patient.transform, -20, 80, Constants.Task.RedNose, true), part("noseWax2", patient.transform, 20, 80, Constants.Task.RedNose, true) }) {
			wax.GetComponent<tk2dSprite>().spriteNames.AddRange(new[] { "character-1-red-nose", "character-2-red-nose", "character-3-red-nose", "character-4-red-nose" });
		}
		InfectedPart pimple = part("pimple", patient.transform, -150, 100, Constants.Task.Pimple, false);
		pimple.Pimple1 = Sprite(Make("Pimple1", pimple.transform, -10, 10), 0);
		pimple.Pimple2 = Sprite(Make("Pimple2", pimple.transform, 10, 10), 0);
		pimple.Pimple3 = Sprite(Make("Pimple3", pimple.transform, -10, -10), 0);
		pimple.Pimple4 = Sprite(Make("Pimple4", pimple.transform, 10, -10), 0);
		// The second name is the enum member's own name, bandageOnCut, taken through ToString.
		string[] cutSprites = { "scar", Constants.ToolEffect.bandageOnCut.ToString() };
		part("scar", patient.transform, 150, 0, Constants.Task.Cuts, false).GetComponent<tk2dSprite>().spriteNames.AddRange(cutSprites);
		for (int i = 1; i <= 6; i++) {
			// The first nail is named plain Nail and the rest Nail2 to Nail6. x runs from -250 for
			// i = 1 to 250 for i = 6 in steps of 100, all at y -250 under Patient.
			part(i == 1 ? "Nail" : "Nail" + i, patient.transform, -350 + i * 100, -250, Constants.Task.Bump, false);
		}
		InfectedPart scar2 = part("scar2", patient.transform, -150, -50, Constants.Task.Cuts, true);
		// scar2 and pimple2 are the only parts tagged RTask; together with the two wax parts and
		// the injection spot, they are the only parts that start active.
		scar2.gameObject.tag = "RTask";
		scar2.GetComponent<tk2dSprite>().spriteNames.AddRange(cutSprites);
		part("pimple2", patient.transform, 150, 100, Constants.Task.Pimple, true).gameObject.tag = "RTask";
		part("injectionSpot", null, 950, 400, Constants.Task.Injection, true);

		ThermometerScript thermometer = Make("Thermometer", null, 1200, 384).AddComponent<ThermometerScript>();
		// Makes six bars, Bar1 to Bar6, 20 units apart from y 0 to 100 within the thermometer,
		// stored in order so that index 0 sits at y 0.
		thermometer.ThermometerArray = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			thermometer.ThermometerArray[i] = Sprite(Make("Bar" + (i + 1), thermometer.transform, 0, i * 20), 0);
		}

		GameObject hintPanel = Make("HintPanel", null, 640, 700, null, false);
		Clip(hintPanel, 0.5f, WrapMode.Once, null, false);
		HintPAnelScript hints = hintPanel.AddComponent<HintPAnelScript>();
		// Each word names a field of HintPAnelScript, which Set fills, and also the hidden sprite
		// "hint-" plus that word under the panel; a word with no matching field makes Set throw.
		foreach (string hint in new[] { "cuts", "pimple", "redNose", "bump", "redEyes", "injection", "injectionCat", "injectionRabbit", "injectionWhiteDog", "injectionBrownDog" }) {
			Set(hints, hint, Sprite(Make("hint-" + hint, hintPanel.transform, 0, 0, null, false), 0));
		}
		ToolKitHandler toolKit = Make("ToolKit").AddComponent<ToolKitHandler>();
		Set(toolKit, "hintPanel", hintPanel);

		Func<string, float, Constants.ToolType, Constants.Task, ToolModel> tool = (name, x, type, target) => {
			// Tools sit in one row at y 40, 150 units apart from x 100, with 60-unit boxes, so no
			// two boxes overlap; each starts enabled with its own AudioSource.
			GameObject go = Box(Sprite(Make(name, null, x, 40), 0), 60);
			go.AddComponent<AudioSource>();
			ToolModel model = go.AddComponent<ToolModel>();
			model.isEnabled = true;
			model.mToolInfo = new ToolDTO { mTool = type, mTargetInfection = target };
			return model;
		};
		ToolModel dropper = tool("dropper", 100, Constants.ToolType.DROPPER, Constants.Task.RedEyes);
		dropper.GetComponent<tk2dSprite>().spriteNames.AddRange(new[] { "bottle", "bottleOpen" });
		dropper.Drop = Make("Drop", null, 0, 0, null, false);
		dropper.Drop.AddComponent<dropAnimScript>();
		tool("ice", 250, Constants.ToolType.ICE, Constants.Task.RedNose);
		tool("scissor", 400, Constants.ToolType.SCISSOR, Constants.Task.Bump);
		tool("pimpleRemover", 550, Constants.ToolType.PIMPLE_REMOVER, Constants.Task.Pimple);
		tool("bandage", 700, Constants.ToolType.BANDAGE, Constants.Task.Cuts);
		// The syringe object carries both a ToolModel and a SyringeScript. Its injection sprite is
		// made hidden at (950,400), the injectionSpot part's place.
		ToolModel syringeTool = tool("syringe", 850, Constants.ToolType.NONE, Constants.Task.Injection);
		SyringeScript syringe = syringeTool.gameObject.AddComponent<SyringeScript>();
		syringe.Pusher = Make("Pusher", syringeTool.transform, 0, 40);
		syringe.injection = Sprite(Make("injection", null, 950, 400, null, false), 0);
		syringe.thermScript = thermometer;
		syringe.toolKitHandler = toolKit;

		GameObject eyes = Sprite(Make("Eyes", null, 640, 534, "eyes"), 0);
		EyesAnimScript eyesAnim = eyes.AddComponent<EyesAnimScript>();
		Set(eyesAnim, "eyeBrows", Make("EyeBrows", eyes.transform, 0, 40));
		Set(eyesAnim, "ires", Make("Iris", eyes.transform));
		Set(eyesAnim, "eyes", Make("EyeBalls", eyes.transform));
		Set(eyesAnim, "redEyes", redEyes);
		Set(eyesAnim, "GOEyeCover", eyeCover);
		Set(eyesAnim, "CryEye", Make("CryEye", eyes.transform, 0, 0, null, false));
		GameObject mouth = Make("Mouth", null, 640, 330);
		mouth.AddComponent<tk2dAnimatedSprite>();
		Set(eyesAnim, "Mouth", mouth);
		// The tear is built through Engine.Prefab, so it is not among the scene's objects and gets
		// no Awake itself.
		Set(eyesAnim, "CryPrefab", Engine.Prefab(() => Sprite(Make("Tear"), 0).AddComponent<CryScript>()));
		Make("CrySound", null, 0, 0, "crysound").AddComponent<AudioSource>();

		GameObject arrow = Make("HintArrow", null, 100, 150);
		arrow.AddComponent<HintArrowScript>();
		// Both hint arrows loop a 1-second clip that starts playing now and sends repeat to the
		// arrow's behaviours once per loop.
		Clip(arrow, 1, WrapMode.Loop, "repeat", true);
		arrow = Make("HintArrow1", null, 850, 150);
		arrow.AddComponent<HintArrow1Script>();
		Clip(arrow, 1, WrapMode.Loop, "repeat", true);
	}

	private static void LevelComplete() {
		GameObject panel = Make("Panel");
		LevelCompleteScript levelComplete = panel.AddComponent<LevelCompleteScript>();
		Set(levelComplete, "scoreText", Text("scoreText", panel.transform, string.Empty));
		Set(levelComplete, "scoreTextBG", Text("scoreTextBG", panel.transform, string.Empty));
		Set(levelComplete, "rateUs", Make("RateUs", panel.transform, 0, 0, null, false));
		Set(levelComplete, "CharBoy", Sprite(Make("CharBoy", panel.transform), 0));
		Set(levelComplete, "CharGirl", Sprite(Make("CharGirl", panel.transform), 8));
		// The panel's clip plays once for 1 second, then sends setRateUsButton to the panel's
		// behaviours; RateUs itself starts inactive.
		Clip(panel, 1, WrapMode.Once, "setRateUsButton", true);
	}

	private static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, string tag = null, bool active = true) {
		GameObject go = new GameObject(name);
		// The parent is set before localPosition, so x and y count from the parent; an object with
		// no parent takes them as world coordinates.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		// A null tag keeps the object's default tag instead of replacing it.
		go.tag = tag ?? go.tag;
		go.SetActive(active);
		return go;
	}

	private static GameObject Sprite(GameObject go, int id, params string[] names) {
		tk2dSprite sprite = go.AddComponent<tk2dSprite>();
		sprite.spriteId = id;
		// Names are appended, so callers such as the wax and cut parts can add more after this
		// call.
		sprite.spriteNames.AddRange(names);
		return go;
	}

	private static GameObject Text(string name, Transform parent, string text) {
		GameObject go = Make(name, parent);
		go.AddComponent<tk2dTextMesh>().text = text;
		return go;
	}

	private static GameObject Box(GameObject go, float size) {
		go.AddComponent<BoxCollider>().size = new Vector3(size, size, 1);
		return go;
	}

	/// <summary>
	/// The end event sits at the clip's length, so it fires on the frame the clip reaches its end:
	/// once for a Once clip and once per loop for a Loop clip. A null endEvent gives a clip with no
	/// event.
	/// </summary>
	private static void Clip(GameObject go, float length, WrapMode mode, string endEvent, bool play) {
		Animation animation = go.AddComponent<Animation>();
		animation.length = length;
		animation.wrapMode = mode;
		if (endEvent != null) {
			animation.AddEvent(length, endEvent);
		}
		if (play) {
			animation.Play();
		}
	}

	/// <summary>Fills a field that the scene wires in, private ones too.</summary>
	private static void Set(object target, string field, object value) {
		// GetField gives null for a name it cannot find, so a misspelt field fails here with
		// NullReferenceException. Private fields declared only on a base class are not found
		// either.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}
}
