using System;
using MSP_Input;
using UnityEngine;

/// <summary>
/// Runs one level from the menu's choice to its result, playing the engine's and the player's
/// part, and prints what the game's code computed. Usage: [car] [level index].
/// </summary>
public class Program {

	public static void Main (string[] args) {
		string car = args.Length > 0 ? args[0] : "Jeep";
		int index = args.Length > 1 ? int.Parse(args[1]) : 3;
		GameManager game = GameManager.instance;

		// Menu part.
		Registry.setSelectedCar(car);
		Levels.instance.setGroup(car);
		if (Vehicles.instance.getByName(car) == null || Levels.instance.getLevels() == null || Levels.instance.getByIndex(index) == null) {
			Console.WriteLine("There is no level " + index + " for the car '" + car + "'.");
			return;
		}
		game.setCurrentLevel(index);
		Level level = game.getCurrentLevel();

		// Scene part.
		LevelScene.buildControls();
		LevelScene.buildLevel(car, level);
		LevelScene.play(LevelScene.frameTime);

		// Player part: the touch buttons, the joystick and the touchpad.
		Input.gyro.gravity = new Vector3(-1, 0, 0);
		Input.touches = new[] { LevelScene.touch("GasPedal", TouchPhase.Began), LevelScene.touch("RollLeft", TouchPhase.Began, 1) };
		LevelScene.play(LevelScene.frameTime);
		Input.touches = new[] { LevelScene.touch("GasPedal", TouchPhase.Stationary), LevelScene.touch("RollLeft", TouchPhase.Stationary, 1) };
		LevelScene.play(1);
		Console.WriteLine("Gas pedal and RollLeft held for a second: forward " + InputManager.forward + ", roll " + InputManager.roll.ToString("0.00"));
		Input.touches = new[] { LevelScene.touch("ABS", TouchPhase.Began) };
		LevelScene.play(LevelScene.frameTime);
		Console.WriteLine("ABS tapped: abs " + InputManager.abs);
		Input.touches = new[] { new Touch { position = new Vector2(320, 216), phase = TouchPhase.Began }, new Touch { fingerId = 1, position = new Vector2(992, 234), phase = TouchPhase.Began } };
		LevelScene.play(LevelScene.frameTime);
		Input.touches = new[] { new Touch { position = new Vector2(350, 246), deltaPosition = new Vector2(30, 30), phase = TouchPhase.Moved }, new Touch { fingerId = 1, position = new Vector2(1022, 264), deltaPosition = new Vector2(30, 30), phase = TouchPhase.Moved } };
		LevelScene.play(LevelScene.frameTime);
		Console.WriteLine("Dragged up and right: joystick " + VirtualJoystick.GetAxis("Joystick") + ", touchpad " + VirtualTouchpad.GetAxis("Touchpad"));
		Input.touches = new Touch[0];

		// Physics part: the car enters each checkpoint that stands in the scene, then the finish.
		GameObject checkpoint;
		while (!game.isGameFinished && (checkpoint = GameObject.Find("Checkpoint") ?? GameObject.Find("Checkpoint(Clone)")) != null) {
			string passed = game.checkPointInfo;
			float timeBefore = game.timerTime;
			LevelScene.enter(checkpoint);
			LevelScene.playUntil(() => game.checkPointInfo != passed);
			Console.WriteLine("Checkpoint " + game.checkPointInfo + ", time left " + timeBefore.ToString("0.0") + " -> " + game.timerTime.ToString("0.0"));
			LevelScene.playUntil(() => !checkpoint);
		}
		GameObject finish = GameObject.Find("Finish");
		if (finish && !game.isGameFinished) {
			LevelScene.enter(finish);
			LevelScene.play(LevelScene.frameTime);
			Console.WriteLine("Finish " + game.checkPointInfo + ", time left " + game.timerTime.ToString("0.0"));
		}

		Console.WriteLine("Level: " + level.name + " (" + level.gameType + ")");
		Console.WriteLine("Result: " + (!game.isGameFinished ? "not finished" : game.isWin ? "won" : "lost"));
		Console.WriteLine("Stars for this level: " + PlayerModel.instance.getLevelStars(car, level.id) + ", total stars: " + PlayerModel.instance.getTotalStars());
		Console.Write(game.gameInfo);
		Console.WriteLine("Next level: " + game.getNextLevelName());
	}
}
