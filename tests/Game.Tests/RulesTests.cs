/*
 * Unit tests of the game rules outside any scene: task count and pool size per level, the tasks a
 * level generates, how accuracy updates mark a task done, and what the preferences keep. The
 * assembly attribute turns off parallel runs for the whole test project, since these tests and the
 * scene tests share the static prefs path and engine state.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests {

	[Fact]
	public void LevelsGrowTheTaskCountAndPoolUpToFive() {
		// For level n the task count is 2 + n/2 and the pool 2 + n, each capped at five: level 3
		// gives 3 tasks and a pool of 5.
		int[] tasks = { 2, 2, 3, 3, 4, 4, 5, 5 };
		int[] pools = { 2, 3, 4, 5, 5, 5, 5, 5 };
		for (int level = 0; level < tasks.Length; level++) {
			LevelManagerScript manager = new LevelManagerScript(level);
			Assert.Equal(tasks[level], manager.getTotalTask());
			Assert.Equal(pools[level], manager.getPoolSize());
		}
	}

	[Fact]
	public void ALevelsTasksAreDistinctLevelTasks() {
		for (int level = 0; level < 10; level++) {
			List<CategoryTask> tasks = new LevelManagerScript(level).generateTask();
			HashSet<Constants.Task> seen = new HashSet<Constants.Task>();
			foreach (CategoryTask task in tasks) {
				Assert.True(seen.Add(task.Task));
				// Injection and the enum values after it never appear as level tasks, and index 9
				// maps to None.
				Assert.True(task.Task < Constants.Task.Injection);
			}
		}
		Assert.Equal(Constants.Task.None, LevelManagerScript.getTaskEnum(9));
	}

	[Fact]
	public void AccuracyMarksATaskDoneOnceEveryPartIsTreated() {
		CategoryTask single = new CategoryTask(Constants.Task.Cuts);
		single.updateTaskCompletedAccuracy();
		Assert.True(single.Status);

		CategoryTask eyes = new CategoryTask(Constants.Task.RedEyes);
		// One addProblemCount makes the eye task need two updates; the clone's single update
		// leaves the original untouched, so the original still needs two of its own.
		eyes.addProblemCount();
		CategoryTask copy = CategoryTask.Clone(eyes);
		copy.updateTaskCompletedAccuracy();
		Assert.False(copy.Status);
		eyes.updateTaskCompletedAccuracy();
		Assert.False(eyes.Status);
		eyes.updateTaskCompletedAccuracy();
		Assert.True(eyes.Status);

		CategoryTask three = new CategoryTask(Constants.Task.Pimple);
		three.addProblemCount();
		three.addProblemCount();
		three.updateTaskCompletedAccuracy();
		three.updateTaskCompletedAccuracy();
		Assert.False(three.Status);
		three.updateTaskCompletedAccuracy();
		Assert.True(three.Status);
	}

	[Fact]
	public void PreferencesKeepCoinsLevelsAndTheTutorialFlag() {
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "doctorgame-rules-prefs.txt");
		PlayerPrefs.DeleteAll();
		Preferences preferences = new Preferences();

		// Coins are added to the saved total, not replaced: 40 then 60 gives 100.
		preferences.upadtedCoinsInPref(40);
		preferences.upadtedCoinsInPref(60);
		Assert.Equal(100, preferences.GetCoinsInPref());

		// A level never saved reads as 1, and saving under key 2 leaves key 1 at its default.
		Assert.Equal(1, preferences.GetLevelInPref(2));
		preferences.SaveLevelInPref(2, 3);
		Assert.Equal(3, preferences.GetLevelInPref(2));
		Assert.Equal(1, preferences.GetLevelInPref(1));

		Assert.Equal(0, preferences.GetHasBookShownOnce());
		preferences.SetHasBookShownOnce();
		Assert.Equal(1, preferences.GetHasBookShownOnce());
	}
}
