/*
 * Exercises the game's settings, registry, level and vehicle lists, game modes, timers, star
 * rewards and level progression against a simulated scene. Each test inherits SceneTest's
 * constructor, so it begins with empty PlayerPrefs and reset static state. A restart() in the
 * middle of a test clears the static fields again but keeps PlayerPrefs, which is how persistence
 * is checked. Level scenes are built through start(), which selects the car and level group first.
 * Console output is captured, so count() can check sounds, achievements and leaderboard reports by
 * regex.
 */
using UnityEngine;
using Xunit;
using static GameSettings;

public class GameTests : SceneTest {

	[Fact]
	public void firstRunStoresThePlayerDefaultsOnce () {
		// The defaults are already in PlayerPrefs before any setter runs, so the fresh start in
		// the constructor is enough to store them.
		Assert.Equal("Fast", PlayerModel.instance.getSensetivity());
		Assert.Equal("LRButtons", PlayerPrefs.GetString("ControlType"));
		Assert.Equal("KMH", PlayerPrefs.GetString("SpeedUnits"));
		restart();
		Assert.Equal(controlType.LRButtons, getControlType());
		Assert.Equal(speedUnits.KMH, getSpeedUnits());
		PlayerModel.instance.setSensetivity("Slow");
		setControlType(controlType.Gyro);
		// A second restart must not write the defaults again: the changed sensitivity and control
		// type survive it.
		restart();
		Assert.Equal("Slow", PlayerModel.instance.getSensetivity());
		Assert.Equal(controlType.Gyro, getControlType());
	}

	[Fact]
	public void settingsDefaultAndPersist () {
		Assert.Equal(controlType.LRButtons, getControlType());
		Assert.Equal(speedUnits.KMH, getSpeedUnits());
		Assert.Equal("KMH", PlayerPrefs.GetString("SpeedUnits"));
		setControlType(controlType.SWheel);
		setSpeedUnits(speedUnits.MPH);
		// Free-form preferences live in the same store as the typed settings and outlive restart
		// too.
		setPreference("music", "off");
		restart();
		Assert.Equal(controlType.SWheel, getControlType());
		Assert.Equal(speedUnits.MPH, getSpeedUnits());
		Assert.Equal("off", getPreference("music"));
	}

	[Fact]
	public void registryKeepsValuesByTypeAndTheSelectedCar () {
		// An unset key reads as zero or the empty string for every type.
		Assert.True(Registry.getInt("a") == 0 && Registry.getFloat("a") == 0 && Registry.getString("a") == "");
		Registry.setInt("a", 1);
		Registry.setInt("a", 2);
		Registry.setString("a", "b");
		// Int and string values under one key are kept apart: the later int replaces the earlier
		// one, and setting the string leaves the int and the float untouched.
		Assert.True(Registry.getInt("a") == 2 && Registry.getFloat("a") == 0 && Registry.getString("a") == "b");
		Registry.setSelectedCar("Dodge");
		restart();
		Assert.Equal("Dodge", Registry.getSelectedCar());
	}

	[Fact]
	public void levelsAreGroupedByCarAndTheSavedLevelNumberPersists () {
		Levels.instance.setGroup("Jeep");
		// getByIndex is zero-based, so index 3 is the level numbered 4. The Jeep group holds seven
		// levels, so index 7 is null.
		Assert.Equal("4 - Checkpoints", Levels.instance.getByIndex(3).name);
		Assert.Equal("free", Levels.instance.getByIndex(6).gameType);
		Assert.Null(Levels.instance.getByIndex(7));
		Levels.instance.setGroup("BMW X5");
		Assert.Equal("2 - Offroad", Levels.instance.getByIndex(1).name);
		Levels.instance.setGroup("Nobody");
		// An unknown group yields null rather than an empty list.
		Assert.Null(Levels.instance.getLevels());
		// The saved level number starts at 1 and survives restart after both increaseLevel and
		// setLevel.
		Assert.Equal(1, Levels.instance.getCurrentLevelID());
		Levels.instance.increaseLevel();
		restart();
		Assert.Equal(2, Levels.instance.getCurrentLevelID());
		Levels.instance.setLevel(5);
		restart();
		Assert.Equal(5, Levels.instance.getCurrentLevelID());
	}

	[Fact]
	public void vehiclesUnlockByTotalStars () {
		Vehicles vehicles = Vehicles.instance;
		Assert.Equal("Mitsubishi", vehicles.getByIndex(2).name);
		Assert.Null(vehicles.getByName("Bus"));
		Assert.Equal(28, vehicles.getByName("Mitsubishi").minStarsToUnlock);
		Assert.Equal(113, vehicles.getByName("Mustang").minStarsToUnlock);
		// getUnlockedVehicle compares an old star total with a new one: 27 to 28 crosses
		// Mitsubishi's 28, while a total already at 28 unlocks nothing up to 40.
		Assert.Equal("Mitsubishi", vehicles.getUnlockedVehicle(27, 28).name);
		Assert.Null(vehicles.getUnlockedVehicle(28, 40));
		Assert.Null(vehicles.getUnlockedVehicle(0, 0));
	}

	[Fact]
	public void playerScriptStartsTheLevelWithItsMode () {
		// Adding PlayerScript with nothing selected starts the BMW X5 free level, handled by
		// FreeType.
		new GameObject("Car").AddComponent<PlayerScript>();
		Assert.Equal("BMW X5", Registry.getSelectedCar());
		Assert.Equal("Free Mode : X5", game.getCurrentLevel().name);
		Assert.IsType<FreeType>(GameManager.gameTypeHandler);
		PlayerLoop.Clear();
		start("Jeep", 3);
		Assert.IsType<CheckPointsType>(GameManager.gameTypeHandler);
		// Index 3 of the Jeep group is a checkpoints level whose timer starts at 50 seconds.
		Assert.Equal(50, game.timerTime, 0);
		Assert.True(GameObject.Find("LevelsJeep").transform.GetChild(0).gameObject.activeSelf);
		string modes = "";
		// The level index picks the handler. For the Jeep group, indexes 0 to 6 give offroad,
		// racing, jump, checkpoints, offroad, racing and free, and each awakeGame replaces the
		// handler.
		for (int i = 0; i < 7; i++) {
			game.setCurrentLevel(i);
			game.awakeGame();
			modes += GameManager.gameTypeHandler.GetType().Name + " ";
		}
		Assert.Equal("OffroadType RacingType JumpType CheckPointsType OffroadType RacingType FreeType ", modes);
	}

	[Fact]
	public void checkpointsLevelIsWonByPassingTheNeededCount () {
		start("Jeep", 3);
		GameObject checkpoint = GameObject.Find("Checkpoint(Clone)");
		Assert.Equal(100, checkpoint.transform.position.z);
		Assert.Equal("0/10", game.checkPointInfo);
		// Entering disables the checkpoint's colliders at once, so another contact can't trigger
		// it. The count rises only after the object is destroyed, and the next clone then appears
		// at z 50.
		LevelScene.enter(checkpoint);
		Assert.DoesNotContain(checkpoint.GetComponentsInChildren<Collider>(), collider => collider.enabled);
		LevelScene.playUntil(() => !checkpoint);
		Assert.Equal("1/10", game.checkPointInfo);
		Assert.Equal(50, GameObject.Find("Checkpoint(Clone)").transform.position.z);
		// The first pass and nine more reach the needed 10, and each plays the checkpoint sound
		// once.
		for (int i = 1; i < 10; i++) {
			pass(GameObject.Find("Checkpoint(Clone)"));
		}
		Assert.True(game.isWin);
		Assert.Equal(10, count("Sound: checkpoint"));
	}

	[Fact]
	public void timedLevelIsLostWhenTheTimeRunsOut () {
		start("Jeep", 3);
		// After 49.8 s of a 50 s timer the game still runs. Another 0.3 s runs it out: timerTime
		// is clamped at 0 and the game ends as a loss with one death sound.
		LevelScene.play(49.8f);
		Assert.False(game.isGameFinished);
		LevelScene.play(0.3f);
		Assert.True(game.isGameFinished && !game.isWin && game.timerTime == 0);
		Assert.Equal(1, count("Sound: death"));
		PlayerLoop.Clear();
		// The offroad level's timer is enforced too, so a finish reached after the time ran out
		// neither wins nor awards stars.
		start("BMW X5", 1);
		for (int i = 0; i < 3; i++) {
			pass(GameObject.Find("Checkpoint"));
		}
		LevelScene.play(game.timerTime + 0.1f);
		Assert.True(game.isGameFinished);
		LevelScene.enter(GameObject.Find("Finish"));
		Assert.True(!game.isWin && PlayerModel.instance.getTotalStars() == 0 && count("Sound: win") == 0);
	}

	[Fact]
	public void passingACheckpointAddsTimeThatKeepsFalling () {
		start("Jeep", 3);
		float before = game.timerTime;
		LevelScene.enter(GameObject.Find("Checkpoint(Clone)"));
		LevelScene.playUntil(() => game.checkPointInfo == "1/10");
		// The rise is net of the time played until the checkpoint is gone, so it is checked within
		// a range.
		Assert.InRange(game.timerTime - before, 14.75f, 14.85f);
		before = game.timerTime;
		LevelScene.play(1);
		Assert.Equal(before - 1, game.timerTime, 2);
	}

	[Fact]
	public void offroadFinishCountsOnlyAfterEveryCheckpoint () {
		start("BMW X5", 1);
		Assert.Equal("0/3", game.checkPointInfo);
		// A finish with 0 of 3 checkpoints passed is ignored and doesn't end the game.
		LevelScene.enter(GameObject.Find("Finish"));
		Assert.False(game.isGameFinished);
		for (int i = 0; i < 3; i++) {
			pass(GameObject.Find("Checkpoint"));
		}
		LevelScene.enter(GameObject.Find("Finish"));
		Assert.True(game.isWin);
	}

	[Fact]
	public void racingAndJumpAreWonAtTheFinishAndFreeNeverEnds () {
		start("Jeep", 1);
		LevelScene.enter(GameObject.Find("Finish"));
		Assert.Equal(3, PlayerModel.instance.getLevelStars("Jeep", 1));
		PlayerLoop.Clear();
		start("Jeep", 2);
		// The jump level still gives 3 stars at the finish after 100 s of play.
		LevelScene.play(100);
		LevelScene.enter(GameObject.Find("Finish"));
		Assert.Equal(3, PlayerModel.instance.getLevelStars("Jeep", 2));
		// The free level at index 6 ignores the finish event.
		game.setCurrentLevel(6);
		game.awakeGame();
		game.enterPositionEvent("finish");
		Assert.False(game.isGameFinished);
	}

	[Fact]
	public void starsFollowTheTimeLeftOrTheTimeTaken () {
		Registry.setSelectedCar("Jeep");
		Levels.instance.setGroup("Jeep");
		// Sets the level, then overrides the timer and the start time, so calculateLevelStars sees
		// the given time left and time taken without any play. The asserts put the two-star cut
		// between 16.2 and 16.3 of 25 and between 12.9 and 13.1 of 20.
		int stars (int index, float timeLeft, float timeTaken) {
			game.setCurrentLevel(index);
			game.awakeGame();
			game.timerTime = timeLeft;
			game.gameStartTime = Time.time - timeTaken;
			return GameManager.gameTypeHandler.calculateLevelStars();
		}
		// Checkpoints: good time left 25; offroad: 20; racing: good time taken 80.
		Assert.Equal(new[] { 3, 2, 1, 3, 2, 1, 3, 2, 1 }, new[] {
			stars(3, 25, 0), stars(3, 16.3f, 0), stars(3, 16.2f, 0),
			stars(0, 20, 0), stars(0, 13.1f, 0), stars(0, 12.9f, 0),
			stars(1, 0, 79), stars(1, 0, 99), stars(1, 0, 101) });
	}

	[Fact]
	public void winRewardsImprovedStarsAndAchievements () {
		start("Jeep", 2);
		// Starting from 1 stored star on this level, a 3-star win adds only the gain of 2, taking
		// the total from 26 to 28. Stars are kept per car, so BMW X5 stays at 0.
		PlayerModel.instance.setLevelStars("Jeep", 2, 1);
		PlayerModel.instance.setTotalStars(26);
		LevelScene.enter(GameObject.Find("Finish"));
		Assert.Equal(3, PlayerModel.instance.getLevelStars("Jeep", 2));
		Assert.Equal(0, PlayerModel.instance.getLevelStars("BMW X5", 2));
		Assert.Equal(28, PlayerModel.instance.getTotalStars());
		Assert.Equal("New Achievement: Mitsubishi\n", game.gameInfo);
		// A second 3-star win adds nothing to the total and still plays the win sound. The
		// achievement and the leaderboard score are reported once.
		game.awakeGame();
		game.enterPositionEvent("finish");
		Assert.Equal(28, PlayerModel.instance.getTotalStars());
		Assert.True(count("achievement_mitsubishi at 100") == 1 && count("score 28 on leaderboard_total_stars") == 1 && count("Sound: win") == 2);
		// Each win adds 3 stars to 37, 137 and 159 in turn, crossing the named achievement's
		// threshold each time.
		foreach ((int before, string achievement) in new[] { (37, "Professional"), (137, "Champion"), (159, "Absolute Champion") }) {
			PlayerModel.instance.setLevelStars("Jeep", 2, 0);
			PlayerModel.instance.setTotalStars(before);
			game.awakeGame();
			game.enterPositionEvent("finish");
			Assert.Equal("New Achievement: " + achievement + " \n", game.gameInfo);
		}
		// The regex alternation counts all three achievement reports together.
		Assert.Equal(3, count("achievement_(professional|champion|absolute_champion) at 100"));
	}

	[Fact]
	public void aWreckEndsTheGameOnceAndStopsTimeLater () {
		start("Jeep", 2);
		LevelScene.enter(GameObject.Find("Finish"));
		// A wreck flagged after the win is ignored, and the game stays won.
		Registry.setInt("FullyDamaged", 1);
		frames();
		Assert.True(game.isWin);
		// After awakeGame the flag ends the game as a loss and is reset to 0.
		game.awakeGame();
		frames();
		Assert.True(game.isGameFinished && !game.isWin && Registry.getInt("FullyDamaged") == 0);
		// Across the wreck, the repeated flag and the direct doDeathAction call, one death sound
		// plays in all.
		Registry.setInt("FullyDamaged", 1);
		frames();
		game.doDeathAction();
		Assert.Equal(1, count("Sound: death"));
		// Time stops between 4.9 and 5.1 s after the death action.
		LevelScene.play(4.9f);
		Assert.Equal(1, Time.timeScale);
		LevelScene.play(0.2f);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void nextLevelIsInTheGroupThenTheNextCarOnceUnlocked () {
		Registry.setSelectedCar("Jeep");
		Levels.instance.setGroup("Jeep");
		// Within the group the next level is the following index, shown by its 1-based number:
		// index 3 gives Level 5, and setToNextLevel moves to id 4.
		game.setCurrentLevel(3);
		Assert.Equal("Jeep - Level 5", game.getNextLevelName());
		game.setToNextLevel();
		Assert.Equal(4, game.getCurrentLevel().id);
		// The last Jeep level leads to the first level of the next car, and setToNextLevel
		// switches the selected car.
		game.setCurrentLevel(5);
		Assert.Equal("BMW X5 - Level 1", game.getNextLevelName());
		game.setToNextLevel();
		Assert.Equal("BMW X5", Registry.getSelectedCar());
		Assert.Equal("1 - Checkpoints", game.getCurrentLevel().name);
		// BMW X5's last level leads nowhere until a total of 28 stars unlocks Mitsubishi.
		game.setCurrentLevel(5);
		Assert.Equal("", game.getNextLevelName());
		PlayerModel.instance.setTotalStars(28);
		Assert.Equal("Mitsubishi - Level 1", game.getNextLevelName());
		Registry.setSelectedCar("Mustang");
		Levels.instance.setGroup("Mustang");
		game.setCurrentLevel(5);
		Assert.Equal("", game.getNextLevelName());
	}

	[Fact]
	public void finishMarkerPulsesAndTimeIsTrackedOnTimedLevels () {
		start("Jeep", 2);
		// The marker's scale swings with the frames played: about 1.45 after 20 frames, near 1
		// after 42 and about 1.25 after 47.
		Transform marker = GameObject.Find("FinishMarker").transform;
		frames(20);
		Assert.InRange(marker.localScale.x, 1.4f, 1.5f);
		frames(22);
		Assert.InRange(marker.localScale.x, 1f, 1.06f);
		frames(5);
		Assert.InRange(marker.localScale.x, 1.2f, 1.3f);
		// Racing at index 1 and checkpoints at index 3 need the time tracker, while the jump level
		// at index 2 doesn't.
		Assert.False(game.isTimeTrackerNeeded());
		game.setCurrentLevel(1);
		Assert.True(game.isTimeTrackerNeeded());
		game.setCurrentLevel(3);
		Assert.True(game.isTimeTrackerNeeded());
	}
}
