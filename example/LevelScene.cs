using System;
using MSP_Input;
using UnityEngine;

/// <summary>
/// The engine's part: what a level scene holds, built in code, and its frames; and the player's
/// part: touches at the buttons, and triggers entered as physics would report them.
/// </summary>
public static class LevelScene {

	public const float frameTime = 1 / 40f;

	public static Camera uiCamera;
	public static GameObject car;

	/// <summary>
	/// A 1280x720 screen, the UI camera one unit tall, the touch buttons InputManager reads, the
	/// gyro, and one virtual joystick and touchpad with their default areas.
	/// </summary>
	public static void buildControls () {
		Screen.width = 1280;
		Screen.height = 720;
		uiCamera = new GameObject("UICamera").AddComponent<Camera>();
		uiCamera.orthographicSize = 0.5f;
		uiCamera.transform.position = new Vector3(0, 0, -10);
		button("GasPedal", 0, -0.3f).AddComponent<GameUIAnchor>().right = true;
		button("ReversePedal", 0, -0.05f).AddComponent<GameUIAnchor>().right = true;
		button("RollLeft", 0, -0.3f).AddComponent<GameUIAnchor>().left = true;
		button("RollRight", 0, -0.05f).AddComponent<GameUIAnchor>().left = true;
		button("HandBrake", 0.5f, 0.15f);
		button("SteeringWheel", -0.35f, 0.1f).transform.localScale = new Vector3(0.3f, 0.3f, 1);
		string[] toggles = { "ABS", "ESP", "TC", "SwitchCamera", "Pause", "RefreshButton" };
		for (int i = 0; i < toggles.Length; i++) {
			button(toggles[i], -0.1f + 0.2f * i, 0.4f);
		}
		new GameObject("InputManager").AddComponent<InputManager>();
		new GameObject("GyroAccel").AddComponent<GyroAccel>();

		// Set up before they wake, as the editor's inspector would.
		GameObject joystick = new GameObject("VirtualJoystick");
		joystick.SetActive(false);
		joystick.AddComponent<VirtualJoystick>().virtualJoystick[0] = new VirtualJoystick.Joystick {
			name = "Joystick", backgroundTexture = new Texture { name = "JoystickBackground" }, buttonTexture = new Texture { name = "JoystickButton" } };
		joystick.SetActive(true);
		GameObject touchpad = new GameObject("VirtualTouchpad");
		touchpad.SetActive(false);
		touchpad.AddComponent<VirtualTouchpad>().virtualTouchPad[0] = new VirtualTouchpad.Touchpad { name = "Touchpad", backgroundTexture = new Texture { name = "TouchpadBackground" } };
		touchpad.SetActive(true);
	}

	public static GameObject button (string name, float x, float y) {
		GameObject button = new GameObject(name);
		button.transform.position = new Vector3(x, y, 0);
		button.transform.localScale = new Vector3(0.2f, 0.2f, 1);
		button.AddComponent<BoxCollider>();
		return button;
	}

	/// <summary>
	/// The sounds, the object named "Levels" + car whose first child, inactive until PlayerScript
	/// wakes it, holds the level's checkpoints and finish, and the car. The menu has chosen the
	/// car and the level before.
	/// </summary>
	public static void buildLevel (string carName, Level level) {
		GameObject sounds = new GameObject("SoundEffects");
		sounds.AddComponent<AudioSource>();
		SoundEffects effects = sounds.AddComponent<SoundEffects>();
		effects.checkPointSound = new AudioClip { name = "checkpoint" };
		effects.winSound = new AudioClip { name = "win" };
		effects.deathSound = new AudioClip { name = "death" };

		GameObject levels = new GameObject("Levels" + carName);
		GameObject levelObject = child(levels, level.name);
		levelObject.SetActive(false);
		if (level.gameType == "checkpoints") {
			GameObject prefab = checkpoint(GameObject.CreatePrefab("Checkpoint"));
			CheckpointBornPositionScript first = spawnPoint(levelObject, prefab, new Vector3(0, 0, 50));
			CheckpointBornPositionScript second = spawnPoint(levelObject, prefab, new Vector3(0, 0, 100));
			first.isStarter = true;
			first.nearPositions = new[] { second.gameObject };
			second.nearPositions = new[] { first.gameObject };
		}
		if (level.gameType == "offroad") {
			for (int i = 1; i <= 3; i++) {
				checkpoint(child(levelObject, "Checkpoint")).transform.position = new Vector3(0, 0, 40 * i);
			}
		}
		if (level.gameType == "offroad" || level.gameType == "racing" || level.gameType == "jump") {
			GameObject finish = child(levelObject, "Finish");
			finish.transform.position = new Vector3(0, 0, 200);
			finish.AddComponent<BoxCollider>();
			finish.AddComponent<FinishPositionScript>();
			child(finish, "FinishMarker").AddComponent<PositionAnimationScript>();
		}

		car = new GameObject("Car");
		car.layer = LayerMask.NameToLayer("Player");
		car.AddComponent<BoxCollider>();
		car.AddComponent<PlayerScript>();
	}

	static GameObject child (GameObject parent, string name) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject checkpoint (GameObject checkpoint) {
		checkpoint.AddComponent<BoxCollider>();
		checkpoint.AddComponent<CheckpointScript>();
		child(checkpoint, "Ring").AddComponent<CapsuleCollider>();
		return checkpoint;
	}

	static CheckpointBornPositionScript spawnPoint (GameObject levelObject, GameObject prefab, Vector3 position) {
		GameObject point = child(levelObject, "CheckpointBornPosition");
		point.transform.position = position;
		point.AddComponent<MeshRenderer>();
		CheckpointBornPositionScript script = point.AddComponent<CheckpointBornPositionScript>();
		script.checkpointPrefab = prefab;
		return script;
	}

	public static void play (float seconds) {
		for (int i = 0; i < Mathf.RoundToInt(seconds / frameTime); i++) {
			PlayerLoop.Frame(frameTime);
		}
	}

	/// <summary>
	/// Plays frames until the condition holds, for 10 seconds at most.
	/// </summary>
	public static void playUntil (Func<bool> condition) {
		for (int i = 0; i < 400 && !condition(); i++) {
			PlayerLoop.Frame(frameTime);
		}
	}

	/// <summary>
	/// A finger on the named button, at its place on the screen.
	/// </summary>
	public static Touch touch (string buttonName, TouchPhase phase, int finger = 0) {
		return new Touch { fingerId = finger, phase = phase, position = uiCamera.WorldToScreenPoint(GameObject.Find(buttonName).transform.position) };
	}

	/// <summary>
	/// The car enters the trigger.
	/// </summary>
	public static void enter (GameObject trigger) {
		trigger.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
	}
}
