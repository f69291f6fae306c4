/*
 * Turns on-screen touches into static driving inputs that other code reads each frame. Update
 * first clears last frame's momentary flags, then touchHold raycasts every touch through the UI
 * camera and sets flags by the name of the hit collider. Pedals and roll buttons stay true only
 * while touched, while ABS, ESP, TC and Pause toggle once per touch-down. The steering target
 * newRoll comes from the roll buttons, the steering-wheel drag or the gyro, chosen by
 * GameSettings.getControlType, and is eased into roll with SmoothDamp.
 */
using System;
using UnityEngine;

public class InputManager : MonoBehaviour
{
    public static bool gasPedal;

    public static bool reversePedal;

    public static bool leftButton;

    public static bool rightButton;

    public static float handBrake;

    public static bool switchCamera;

    public static bool pause;

    public static bool refresh;

    public static float roll;

    public static float pitch;

    public static float forward;

    public static float reverse;

    public static bool esp = true;

    public static bool abs = true;

    public static bool tc = true;

    /// <summary>
    /// Steering target in [-1, 1], kept across frames so a steering-wheel drag continues from where
    /// it left off.
    /// </summary>
    private float newRoll;

    private float rollVelocity;

    private Camera uiCamera;

    private Ray clickBegunRay;

    private Vector2 clickBegunPosition;

    private bool steeringWheelActive;

    public static string clickedButton = string.Empty;

    void Start()
    {
        uiCamera = GameObject.Find("UICamera").GetComponent<Camera>();
        pause = false;
    }

    private void Update()
    {
        refreshButtonValues();
        forward = 0;
        reverse = 0;
        handBrake = 0;

        // steeringWheelActive still holds the previous frame's result here; if the wheel was not
        // touched then, the wheel target snaps back to centre before this frame's touches are
        // read.
        if (!steeringWheelActive && GameSettings.getControlType() == GameSettings.controlType.SWheel) newRoll = 0;
        steeringWheelActive = false;
        if (!leftButton && !rightButton && GameSettings.getControlType() == GameSettings.controlType.LRButtons) newRoll = 0;

        detectClickOrTouch();

        if (gasPedal) forward = 1;
        if (reversePedal) reverse = 1;
        if (leftButton) newRoll = 1;
        if (rightButton) newRoll = -1;
        if (Input.gyro.enabled)
        {
            if (GameSettings.getControlType() == GameSettings.controlType.Gyro)
            {
                // Gyro roll in degrees maps to steering with its sign flipped: within 25 degrees
                // it is divided by 75, beyond that by 42, so a 20 degree tilt gives about -0.27
                // and a 30 degree tilt about -0.71.
                newRoll = (-1 * getGyroRoll()) / 75;
                if (Mathf.Abs(getGyroRoll()) > 25)
                {
                    newRoll = (-1 * getGyroRoll()) / 42;
                }
                else
                {
                    if (Mathf.Abs(getGyroRoll()) < 10 && roll > 10) newRoll = 0;
                }
                newRoll = Mathf.Clamp(newRoll, -1, 1);
            }
        }
        
        // Returning to centre always eases over 0.1 s; turning eases over 0.1 s with the gyro,
        // 0.67 s with the buttons and 0.25 s otherwise, so button steering builds up slowly.
        if (newRoll == 0)
        {
            roll = Mathf.SmoothDamp(roll, newRoll, ref rollVelocity, 0.1f);
        }
        else 
        {
            float smoothTime = 0.25f;
            if (GameSettings.getControlType() == GameSettings.controlType.Gyro) smoothTime = 0.1f;
            else if (GameSettings.getControlType() == GameSettings.controlType.LRButtons) smoothTime = 0.67f;
            roll = Mathf.SmoothDamp(roll, newRoll, ref rollVelocity, smoothTime);
        }
    }

    /// <summary>
    /// Momentary flags are cleared every frame, so each one holds true only for a frame in which
    /// touchHold sets it again.
    /// </summary>
    private void refreshButtonValues()
    {
        if (gasPedal) gasPedal = false;
        if (reversePedal) reversePedal = false;
        if (leftButton) leftButton = false;
        if (rightButton) rightButton = false;
        if (switchCamera) switchCamera = false;
        if (refresh) refresh = false;
        clickedButton = String.Empty;
    }

    void detectClickOrTouch()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                touchHold(Input.GetTouch(i).position, i);
            }
        }
    }

    void touchHold (Vector3 position, int touchID)
    {
        Ray ray = uiCamera.ScreenPointToRay(position);
        
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            try 
            {
                // Toggles run only on the first frame of a touch, so a held finger flips ABS or
                // Pause once instead of every frame; any other hit object's name is left in
                // clickedButton for one frame.
                if (Input.touchCount > 0 && Input.GetTouch(touchID).phase == TouchPhase.Began)
                {
                    switch (hit.collider.gameObject.name) 
                    {
                    case "ABS":
                        abs = !abs;
                        break;
                    case "ESP":
                        esp = !esp;
                        break;
                    case "TC":
                        tc = !tc;
                        break;
                    case "SwitchCamera":
                        switchCamera = true;
                        break;
                    case "Pause":
                        pause = !pause;
                        break;
                    case "RefreshButton":
                        refresh = true;
                        break;
                    default:
                        clickedButton = hit.collider.gameObject.name;
                        break;
                    }
                }
                // These cases run on every frame the touch rests on the object; RollLeft sets
                // rightButton, which Update turns into newRoll = -1.
                switch (hit.collider.gameObject.name)
                {
                case "GasPedal":
                    gasPedal = true;
                    break;
                case "ReversePedal":
                    reversePedal = true;
                    break;
                case "RollLeft":
                    rightButton = true;
                    break;
                case "RollRight":
                    leftButton = true;
                    break;
                case "HandBrake":
                    handBrake = 1;
                    break;
                case "SteeringWheel":
                    steeringWheelActive = true;
                    if (Input.GetTouch(touchID).phase == TouchPhase.Moved)
                    {
                        Vector3 center = hit.collider.gameObject.transform.position;
                        newRoll = roll;
                        // A drag turns the wheel by its horizontal motion, with the sign flipped
                        // below the wheel's centre so that circling the rim keeps turning one way.
                        // For example, 12 px to the right above centre at small roll adds 12 ×
                        // 0.0183 ≈ 0.22, and once |roll| exceeds 0.22 each pixel adds 1/12.
                        float speed = 0.018333333f;
                        if (Mathf.Abs(roll) > 0.22f) speed = 1 / 12f;
                        if (uiCamera.ScreenToWorldPoint(position).y > center.y)
                        {
                            newRoll += Input.GetTouch(touchID).deltaPosition.x * speed;
                        }
                        else
                        {
                            newRoll -= Input.GetTouch(touchID).deltaPosition.x * speed;
                        }
                        newRoll = Mathf.Clamp(newRoll, -1, 1);
                    }
                    break;
				case "Left":
					break;
				case "Right":
					break;
                }
            }
            catch (Exception) 
            {
            }
        }
    }

    /// <summary>
    /// Wraps the gyro roll into [-180, 180] degrees, so 270 becomes -90 and -200 becomes 160,
    /// letting callers compare its sign and size with thresholds.
    /// </summary>
    public static float getGyroRoll()
    {
        float roll = MSP_Input.GyroAccel.GetRoll();
        if (Mathf.Abs(roll) > 180)
        {
            roll -= Mathf.Sign(roll) * 360;
        }
        return roll;

    }
}
