using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test begins as a first start of the app on a new device: the game's static state reset,
/// PlayerPrefs and the scene empty, the device upright, and the console captured.
/// </summary>
public abstract class SceneTest {

	protected StringWriter output = new StringWriter();

	protected GameManager game {
		get { return GameManager.instance; }
	}

	protected SceneTest () {
		PlayerPrefs.DeleteAll();
		PlayerLoop.Clear();
		restart();
		Time.timeScale = 1;
		Input.touches = new Touch[0];
		Input.gyro.enabled = false;
		Input.gyro.gravity = new Vector3(-1, 0, 0);
		Console.SetOut(output);
	}

	private static Dictionary<FieldInfo, object> firstValues;

	/// <summary>
	/// Sets the game's static fields back to their first values, emptying the collections, as a
	/// new start of the app would; PlayerPrefs stay.
	/// </summary>
	protected static void restart () {
		firstValues ??= typeof(GameManager).Assembly.GetTypes()
			.SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(field => !field.IsLiteral && !field.IsInitOnly).ToDictionary(field => field, field => field.GetValue(null));
		foreach (KeyValuePair<FieldInfo, object> first in firstValues) {
			(first.Value as IDictionary)?.Clear();
			(first.Value as IList)?.Clear();
			first.Key.SetValue(null, first.Value);
		}
	}

	protected static void frames (int count = 1) {
		LevelScene.play(count * LevelScene.frameTime);
	}

	protected static void touch (params Touch[] touches) {
		Input.touches = touches;
		frames();
	}

	protected int count (string text) {
		return Regex.Matches(output.ToString(), text).Count;
	}

	/// <summary>
	/// The menu's choice of car and level, then the level's scene and its first two frames.
	/// </summary>
	protected Level start (string car, int index) {
		Registry.setSelectedCar(car);
		Levels.instance.setGroup(car);
		game.setCurrentLevel(index);
		LevelScene.buildLevel(car, game.getCurrentLevel());
		frames(2);
		return game.getCurrentLevel();
	}

	protected static void pass (GameObject checkpoint) {
		LevelScene.enter(checkpoint);
		LevelScene.playUntil(() => !checkpoint);
	}
}
