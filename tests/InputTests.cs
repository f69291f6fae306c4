/*
 * Drives the on-screen controls with simulated touches and gyro readings, and checks the values
 * that InputManager and the MSP_Input joystick and touchpad expose. The constructor builds the
 * control overlay and runs one frame before each test. Each touch() call sets Input.touches and
 * advances one frame, so it is one frame of input, and touch() with no arguments lifts every
 * finger. The steering control type is switched per test through GameSettings.
 */
using MSP_Input;
using UnityEngine;
using Xunit;
using static GameSettings;

public class InputTests : SceneTest {

	/// <summary>
	/// Runs after SceneTest's constructor, so the controls are built on cleared prefs with the
	/// default LRButtons control type.
	/// </summary>
	public InputTests () {
		LevelScene.buildControls();
		frames();
	}

	[Fact]
	public void touchButtonsSetTheirValues () {
		LevelScene.button("Menu", 0, 0);
		// Gas and hand brake held by two touches in the same frame both read 1.
		touch(LevelScene.touch("GasPedal", TouchPhase.Began), LevelScene.touch("HandBrake", TouchPhase.Began, 1));
		Assert.Equal(1, InputManager.forward);
		Assert.Equal(1, InputManager.handBrake);
		// Moving the only touch to Menu drops forward to 0 in that same frame and records the
		// clicked button.
		touch(LevelScene.touch("Menu", TouchPhase.Began));
		Assert.Equal(0, InputManager.forward);
		Assert.Equal("Menu", InputManager.clickedButton);
		// Roll ramps up gradually while a roll button is held: 10 frames on RollLeft reach between
		// -0.3 and -0.1, and 60 frames on RollRight swing it past 0.8.
		for (int i = 0; i < 10; i++) {
			touch(LevelScene.touch("RollLeft", TouchPhase.Stationary));
		}
		Assert.InRange(InputManager.roll, -0.3f, -0.1f);
		for (int i = 0; i < 60; i++) {
			touch(LevelScene.touch("RollRight", TouchPhase.Stationary));
		}
		Assert.InRange(InputManager.roll, 0.8f, 1f);
	}

	[Fact]
	public void togglesFlipOncePerTouch () {
		// Only the Began frame flips a toggle, not the Stationary frame after it. The three assist
		// toggles, which start true, end false, and pause, which starts false, ends true.
		foreach (string name in new[] { "ABS", "ESP", "TC", "Pause" }) {
			touch(LevelScene.touch(name, TouchPhase.Began));
			touch(LevelScene.touch(name, TouchPhase.Stationary));
		}
		Assert.False(InputManager.abs || InputManager.esp || InputManager.tc);
		Assert.True(InputManager.pause);
		// Camera switch and refresh are true only in the frame in which their touch began.
		touch(LevelScene.touch("SwitchCamera", TouchPhase.Began), LevelScene.touch("RefreshButton", TouchPhase.Began, 1));
		Assert.True(InputManager.switchCamera && InputManager.refresh);
		touch(LevelScene.touch("SwitchCamera", TouchPhase.Stationary), LevelScene.touch("RefreshButton", TouchPhase.Stationary, 1));
		Assert.False(InputManager.switchCamera || InputManager.refresh);
	}

	[Theory]
	[InlineData(0.1f, 1)]
	[InlineData(-0.1f, -1)]
	public void steeringWheelTurnsByTheSideDraggedAndSpringsBack (float aboveCentre, int turn) {
		setControlType(controlType.SWheel);
		// The grip sits just above or below the wheel's centre. A rightward drag on the upper side
		// turns one way and on the lower side the other, as the turn argument gives.
		Vector3 grip = LevelScene.uiCamera.WorldToScreenPoint(GameObject.Find("SteeringWheel").transform.position + new Vector3(0, aboveCentre, 0));
		touch(new Touch { position = grip, phase = TouchPhase.Began });
		for (int i = 0; i < 10; i++) {
			touch(new Touch { position = grip, deltaPosition = new Vector2(40, 0), phase = TouchPhase.Moved });
		}
		Assert.InRange(InputManager.roll * turn, 0.3f, 1f);
		// Once released, the wheel springs roll back to 0 within 20 frames.
		touch();
		frames(20);
		Assert.Equal(0, InputManager.roll, 2);
	}

	[Theory]
	[InlineData(30, -0.71f)]
	[InlineData(-30, 0.71f)]
	[InlineData(20, -0.27f)]
	[InlineData(60, -1f)]
	public void gyroSteersByTilt (float tilt, float roll) {
		setControlType(controlType.Gyro);
		// Gravity is built from a tilt angle in degrees: 30 gives -0.71, 20 gives -0.27 and 60
		// saturates at -1, with the sign following the tilt's direction.
		Input.gyro.gravity = new Vector3(-Mathf.Cos(tilt * Mathf.Deg2Rad), Mathf.Sin(tilt * Mathf.Deg2Rad), 0);
		frames(20);
		Assert.Equal(roll, InputManager.roll, 2);
	}

	[Fact]
	public void joystickFollowsADragThatBeganInItsArea () {
		Assert.Contains(GUI.drawn, d => d.image.name == "JoystickBackground");
		// A drag begun inside the joystick area moves the stick: up gives positive y at angle 0,
		// and right gives positive x at angle 90.
		touch(new Touch { position = new Vector2(320, 216), phase = TouchPhase.Began });
		touch(new Touch { position = new Vector2(320, 256), phase = TouchPhase.Moved });
		Vector2 axis = VirtualJoystick.GetAxis("Joystick");
		VirtualJoystick.GetAngleAndMagnitude("Joystick", out float angle, out float magnitude);
		Assert.True(axis.x == 0 && axis.y > 0.3f && angle == 0 && magnitude == axis.magnitude);
		touch(new Touch { position = new Vector2(360, 216), phase = TouchPhase.Moved });
		VirtualJoystick.GetAngleAndMagnitude("Joystick", out angle, out magnitude);
		Assert.True(VirtualJoystick.GetAxis("Joystick").x > 0.3f && angle == 90);
		// Ending the touch recentres the stick. A drag begun at 900,600, outside the area, moves
		// nothing, and after DestroyVirtualJoystick even a drag inside the area reads zero.
		touch(new Touch { position = new Vector2(360, 216), phase = TouchPhase.Ended });
		Assert.Equal(0, VirtualJoystick.GetAxis("Joystick").magnitude);
		touch(new Touch { position = new Vector2(900, 600), phase = TouchPhase.Began });
		touch(new Touch { position = new Vector2(900, 640), phase = TouchPhase.Moved });
		Assert.Equal(0, VirtualJoystick.GetAxis("Joystick").magnitude);
		VirtualJoystick.DestroyVirtualJoystick("Joystick");
		touch(new Touch { position = new Vector2(320, 216), phase = TouchPhase.Began });
		touch(new Touch { position = new Vector2(320, 256), phase = TouchPhase.Moved });
		Assert.Equal(0, VirtualJoystick.GetAxis("Joystick").magnitude);
	}

	[Theory]
	[InlineData(0, 992, 30 / 1280f / 0.35f, 0)]
	[InlineData(90, 992, 0, 30 / 1280f / 0.35f)]
	[InlineData(0, 100, 0, 0)]
	public void touchpadGivesTheDragInsideItsRect (float tilt, float x, float axisX, float axisY) {
		// The expected axis is the 30-pixel drag divided by 1280 and then by 0.35, about 0.067. A
		// 90-degree tilt moves it onto y, and a touch at x 100 lies outside the rect and gives
		// zero.
		Input.gyro.gravity = new Vector3(-Mathf.Cos(tilt * Mathf.Deg2Rad), Mathf.Sin(tilt * Mathf.Deg2Rad), 0);
		touch(new Touch { position = new Vector2(x, 234), deltaPosition = new Vector2(30, 0), phase = TouchPhase.Moved });
		Assert.Equal(axisX, VirtualTouchpad.GetAxis("Touchpad").x, 4);
		Assert.Equal(axisY, VirtualTouchpad.GetAxis("Touchpad").y, 4);
	}

	[Fact]
	public void anchorsPinTheButtonsAndPedalHandlersLeaveTheResetToInputManager () {
		// GasPedal is anchored half the 1280 by 720 aspect ratio to the right in world units, and
		// RollLeft the same distance to the left.
		Assert.Equal(1280 / 720f / 2, GameObject.Find("GasPedal").transform.position.x, 4);
		Assert.Equal(-1280 / 720f / 2, GameObject.Find("RollLeft").transform.position.x, 4);
		GameUIEventController controller = new GameObject("UI").AddComponent<GameUIEventController>();
		// The pedal handlers only set the flags, and InputManager clears them by the next frame.
		controller.gasPedal();
		controller.reversePedal();
		Assert.True(InputManager.gasPedal && InputManager.reversePedal);
		frames();
		Assert.False(InputManager.gasPedal || InputManager.reversePedal);
	}
}
