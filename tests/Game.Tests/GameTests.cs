/*
 * End-to-end tests drive the game through Play: each starts afresh with chosen coins and tutorial
 * flag, runs typed commands (press, tap, drag, wait) and then checks the loaded scene, named
 * objects, sprite ids, label texts and the console output the commands printed. Objects are looked
 * up by name in Engine.Objects, so a name that should be gone is checked with Assert.Null on
 * Play.Find. Engine and preference state is static and shared between tests, which is why parallel
 * runs are turned off for the assembly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {

	/// <summary>
	/// Takes the first object of that name; if none exists or it has no tk2dTextMesh this throws a
	/// NullReferenceException rather than failing an assertion.
	/// </summary>
	private static string Text(string name) {
		return Play.Find(name).GetComponent<tk2dTextMesh>().text;
	}

	private static int SpriteId(string name) {
		return Play.Find(name).GetComponent<tk2dSprite>().spriteId;
	}

	[Fact]
	public void LaunchOpensTheMainMenuWithTheSavedCoins() {
		// The 120 coins are written to the prefs file before launch; the label pads the number
		// after "Coins:".
		string output = Play.Start(coins: 120);
		Assert.Equal("SceneMainMenu", Engine.SceneName);
		Assert.Equal("Coins:    120", Text("lblScore"));
		Assert.NotNull(Play.Find("PlayHaven"));
		Assert.Contains("Ad: content placement game_launch", output);
	}

	[Fact]
	public void TheFirstPlayOpensTheTutorialOnItsFirstPageAndTheNextPlayTheProblems() {
		// Stores HasBookShownOnce as 0, so the first Play press is expected to open the tutorial
		// instead of problem info.
		Play.Start(tutorialShown: false);
		Play.Do("press OnPlayPressed");
		Assert.Equal("SceneTutorial", Engine.SceneName);
		Assert.Equal("Eye Drops", Text("headingOne"));
		Assert.Equal("Ice", Text("headingTwo"));
		Assert.Null(Play.Find("BackButton"));

		// The pages trace as four: two rights reach the third (Bandage), one more the last, where
		// NextButton is gone, and three lefts return to the first, where BackButton is gone.
		Play.Do("press OnRightPressed", "press OnRightPressed");
		Assert.Equal("Bandage", Text("headingOne"));
		Play.Do("press OnRightPressed");
		Assert.Null(Play.Find("NextButton"));
		Play.Do("press OnLeftPressed", "press OnLeftPressed", "press OnLeftPressed");
		Assert.Equal("Eye Drops", Text("headingOne"));
		Assert.Null(Play.Find("BackButton"));

		Play.Do("press OnSkipPressed");
		Assert.Equal("SceneMainMenu", Engine.SceneName);
		// After the tutorial has been skipped once, Play is expected to lead to problem info.
		Play.Do("press OnPlayPressed");
		Assert.Equal("SceneProblemInfo", Engine.SceneName);
	}

	[Fact]
	public void TheMainMenuButtonsDoTheirJobs() {
		Play.Start(coins: 30);
		// Play.Start sets sound on, so one press mutes it: sprite id 0 and volume 0.
		Play.Do("press OnSoundPressed");
		Assert.Equal(0, SpriteId("sound"));
		Assert.Equal(0, AudioListener.volume);
		Play.Do("press OnHelpPressed");
		Assert.Equal("SceneTutorial", Engine.SceneName);
		Assert.NotNull(Play.Find("SoundOff"));
		Play.Do("press OnSoundPressed");
		Assert.Equal(1, AudioListener.volume);
		Assert.Null(Play.Find("SoundOff"));
		Play.Do("press OnSkipPressed");
		// Sound switched back on inside the tutorial carries over to the menu, where the on state
		// shows as sprite id 2.
		Assert.Equal(2, SpriteId("sound"));

		Assert.Contains("Ad: content placement more_games", Play.Do("press OnMoreGamesPressed"));
		Assert.Contains("OpenURL: https://www.facebook.com", Play.Do("press onFacebookLikePressed"));
		Play.Do("press OnClearPref");
		// OnClearPref wipes the 30 coins Play.Start saved.
		Assert.Equal(0, Util.GetGameStateScript().Preferences.GetCoinsInPref());
		// A handler no behaviour defines is reported in the output rather than thrown.
		Assert.Contains("no behaviour has OnDancePressed", Play.Do("press OnDancePressed"));
	}

	[Fact]
	public void ProblemInfoNamesThePatientsTasksAndLeadsOnOrBack() {
		Play.Start();
		Play.Do("press OnPlayPressed");
		string[] shown = Enumerable.Range(1, 5).Select(i => Text("Problem" + i)).ToArray();
		string[] names = { "Eye Infection", "Cuts", "Nail Cutting", "Mites", "Ear Wax" };
		for (int i = 0; i < Play.Patient.Task.Count; i++) {
			// The names array is indexed by the task's enum value, so its order must follow
			// Constants.Task.
			Assert.Equal(names[(int)Play.Patient.Task[i].Task], shown[i]);
		}
		// Reading shown at Task.Count needs the first patient to have at most four tasks; with
		// five this index is out of range.
		Assert.Equal("", shown[Play.Patient.Task.Count]);
		Assert.Equal(Constants.Character_Array[Play.Patient.ModelId], SpriteId("Character"));

		Play.Do("press OnMenuPressed");
		Assert.Equal("SceneMainMenu", Engine.SceneName);
		Play.Do("press OnPlayPressed", "press OnOkPressed");
		Assert.Equal("SceneGamePlay", Engine.SceneName);
	}

	[Fact]
	public void TouchingAToolShowsTheHintOfItsProblemUntilLetGo() {
		Play.GamePlay(1, Constants.Task.Cuts, Constants.Task.Bump);
		// The touch is placed on the tool's position and one Player.STEP frame lets it register;
		// the bandage shows hint-cuts, its problem's hint, and no other.
		Engine.SetTouch(true, Play.Find("bandage").transform.position);
		Engine.Frame(Player.STEP);
		Assert.NotNull(Play.Find("HintPanel"));
		Assert.NotNull(Play.Find("hint-cuts"));
		Assert.Null(Play.Find("hint-redEyes"));
		Engine.SetTouch(false, Play.Find("bandage").transform.position);
		Engine.Frame(Player.STEP);
		Assert.Null(Play.Find("HintPanel"));

		// A disabled tool tapped shows no hint and prints no error.
		Play.Find("pimpleRemover").GetComponent<ToolModel>().isEnabled = false;
		Assert.DoesNotContain("error", Play.Do("tap pimpleRemover"));
		Assert.Null(Play.Find("HintPanel"));
	}

	[Fact]
	public void EachToolTreatsItsProblemAndAWrongToolChangesNothing() {
		Play.GamePlay(1, Constants.Task.RedEyes, Constants.Task.Cuts, Constants.Task.Bump, Constants.Task.Pimple, Constants.Task.RedNose);
		// Each drag pairs a tool with the wrong part, so the eye keeps alpha 1, the nose wax stays
		// and no task is marked done.
		Play.Do("drag bandage rightEye", "drag dropper scar", "drag scissor noseWax");
		Assert.Equal(1, Play.Find("rightEye").GetComponent<tk2dSprite>().color.a);
		Assert.NotNull(Play.Find("noseWax"));
		Assert.All(Play.Patient.Task, t => Assert.False(t.Status));

		// Each eye takes two drops: after three drops the eye task is still open, and the fourth
		// clears the left eye to alpha 0.
		Play.Do("drag dropper rightEye", "drag dropper rightEye", "drag dropper leftEye");
		Assert.False(Play.Patient.Task[0].Status);
		Play.Do("drag dropper leftEye");
		Assert.Equal(0, Play.Find("leftEye").GetComponent<tk2dSprite>().color.a);
		Play.Do("drag bandage scar");
		Assert.Equal(1, SpriteId("scar"));
		// The nail task needs all three nails cut; two leave it open.
		Play.Do("drag scissor Nail", "drag scissor Nail2");
		Assert.False(Play.Patient.Task[2].Status);
		Play.Do("drag scissor Nail3");
		Play.Do("drag pimpleRemover pimple");
		Play.Do("drag ice noseWax");
		Assert.Null(Play.Find("noseWax"));
		Assert.All(Play.Patient.Task, t => Assert.True(t.Status));
		// The pimple objects are removed only after a delay, so the test waits 0.6 s before
		// checking.
		Play.Do("wait 0.6");
		Assert.Null(Play.Find("pimple"));
		Assert.Null(Play.Find("Pimple1"));
	}

	[Fact]
	public void ALevelTenPatientShowsTheRepeatedPartsAndBandagesBothCuts() {
		// At level 10 the cut and pimple parts are doubled, and the cut task is checked on both
		// bandaged scars.
		Play.GamePlay(10, Constants.Task.RedEyes, Constants.Task.Cuts, Constants.Task.Bump, Constants.Task.Pimple, Constants.Task.RedNose);
		Assert.NotNull(Play.Find("scar2"));
		Assert.NotNull(Play.Find("pimple2"));
		Play.Do("drag bandage scar", "drag bandage scar2");
		Assert.Equal(1, SpriteId("scar"));
		Assert.Equal(1, SpriteId("scar2"));
	}

	[Fact]
	public void MoreThanHalfDoneChangesThePatientAndAllDoneCompletesTheLevel() {
		Play.GamePlay(3, Constants.Task.Cuts, Constants.Task.Pimple, Constants.Task.RedNose);
		// The patient's sprite depends on PatientSelected: 1 uses CharBoy and expects sprite 1
		// once changed, otherwise CharGirl and sprite 9.
		string patient = Constants.PatientSelected == 1 ? "CharBoy" : "CharGirl";
		Play.Do("drag bandage scar");
		// One of three tasks done is not more than half, so the sprite has not changed yet; the
		// second drag makes it two of three.
		Assert.NotEqual(Constants.PatientSelected == 1 ? 1 : 9, SpriteId(patient));
		Play.Do("drag pimpleRemover pimple");
		Assert.Equal(Constants.PatientSelected == 1 ? 1 : 9, SpriteId(patient));

		Play.Do("drag ice noseWax");
		Assert.NotNull(Play.Find("HappyEyes"));
		Assert.Null(Play.Find("smile"));
		// Level complete follows 2.1 s after the last task; coins started at 0, so all 180 come
		// from this level, and the level saved under 1 rises from 3 to 4.
		Play.Do("wait 2.1");
		Assert.Equal("SceneLevelComplete", Engine.SceneName);
		Assert.Equal("180", Text("scoreText"));
		Assert.Equal(180, Util.GetGameStateScript().Preferences.GetCoinsInPref());
		Assert.Equal(4, Util.GetGameStateScript().Preferences.GetLevelInPref(1));
	}

	[Fact]
	public void TheThermometerRunningOutFailsTheLevel() {
		Play.GamePlay(1, Constants.Task.Cuts, Constants.Task.Bump);
		// At 31 s the thermometer has lost its second bar; by 181 s in total the level has failed.
		Play.Do("wait 31");
		Assert.NotNull(Play.Find("Bar1"));
		Assert.Null(Play.Find("Bar2"));
		Play.Do("wait 150");
		Assert.Equal("SceneLevelFail", Engine.SceneName);

		Play.Do("press OnRetryPressed");
		Assert.Equal("SceneProblemInfo", Engine.SceneName);
		// The retried level fails again after 181 s, and the fail scene's menu button leads home.
		Play.Do("press OnOkPressed", "wait 181", "press OnMenuPressed");
		Assert.Equal("SceneMainMenu", Engine.SceneName);
	}

	[Fact]
	public void LevelCompleteButtonsLeadOnAndAskForARating() {
		Play.GamePlay(1, Constants.Task.Cuts);
		Play.Do("drag bandage scar", "wait 2.1");
		Assert.Equal("SceneLevelComplete", Engine.SceneName);
		// The rating prompt is not shown on arrival; it appears about 1 s later, after 3.1 s from
		// the last drag in all.
		Assert.Null(Play.Find("RateUs"));
		Play.Do("wait 1");
		Assert.NotNull(Play.Find("RateUs"));
		Play.Do("press OnNoPressed");
		Assert.Null(Play.Find("RateUs"));
		Assert.Contains("OpenURL: market://", Play.Do("press OnRateUsPressed"));
		Assert.Contains("OpenURL: www.facebook.com", Play.Do("press OnYesPressed"));

		PatientModel done = Play.Patient;
		Play.Do("press OnNextPressed");
		Assert.Equal("SceneProblemInfo", Engine.SceneName);
		// Next replaces the selected patient with a new one before problem info loads.
		Assert.NotSame(done, Play.Patient);
		Play.Treat(1, Constants.Task.Cuts);
		// A 3.1 s wait covers both the 2.1 s to level complete and the 1 s until the prompt, which
		// Later then dismisses.
		Play.Do("drag bandage scar", "wait 3.1", "press OnLaterPressed");
		Assert.Null(Play.Find("RateUs"));
		Play.Do("press OnRestartPressed");
		Assert.Equal("SceneProblemInfo", Engine.SceneName);
		Play.Treat(1, Constants.Task.Cuts);
		Play.Do("drag bandage scar", "wait 2.1", "press OnMenuPressed");
		Assert.Equal("SceneMainMenu", Engine.SceneName);
	}

	[Fact]
	public void TheSyringeMakesThePatientCryAndLengthensTheTimeLimit() {
		Play.GamePlay(1, Constants.Task.Cuts, Constants.Task.Bump);
		Play.Do("drag syringe injectionSpot", "wait 1");
		// One second after the injection the syringe is gone and the injection mark is shown.
		Assert.Null(Play.Find("syringe"));
		Assert.NotNull(Play.Find("injection"));
		Assert.True(Play.Find("Mouth").GetComponent<tk2dAnimatedSprite>().isPlaying);
		Assert.True(Play.Find("CrySound").audio.isPlaying);

		GameObject tear = Play.Find("Tear");
		float y = tear.transform.position.y;
		Play.Do("wait 0.2");
		Assert.True(tear.transform.position.y < y);
		Play.Do("wait 2");
		// The first tear object is still alive after 2 s and no more than three tears exist at
		// once, so tears are kept and reused rather than piling up.
		Assert.Contains(tear, Engine.Objects.FindAll(o => o.name == "Tear"));
		Assert.True(Engine.Objects.Count(o => o.name == "Tear") <= 3);

		Play.Do("press OnToyButtonClick", "wait 2.1");
		Assert.False(Play.Find("Mouth").GetComponent<tk2dAnimatedSprite>().isPlaying);
		Assert.False(Play.Find("CrySound").audio.isPlaying);

		// Waits sum to 185.3 s (1 + 0.2 + 2 + 2.1 + 180) with the level still running, beyond the
		// 181 s that fails it without the syringe; 45 s more, 230.3 s in all, fails it.
		Play.Do("wait 180");
		Assert.Equal("SceneGamePlay", Engine.SceneName);
		Play.Do("wait 45");
		Assert.Equal("SceneLevelFail", Engine.SceneName);
	}
}
