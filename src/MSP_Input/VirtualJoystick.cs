/*
 * Draws on-screen joysticks with IMGUI and turns touches on them into axis values that other code
 * fetches by name through static methods. All joysticks live in one static list, which Awake
 * clears and refills from the inspector array. Positions and sizes are fractions of the screen
 * with y growing downward. Update reads the screen size into sw and sh, converts touches into that
 * space and moves each joystick's centres, and OnGUI scales them back to pixels to draw them.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MSP_Input
{
	public class VirtualJoystick : MonoBehaviour
	{
		[System.Serializable]
		public class Joystick
		{
			public string name = "name";
			public bool alwaysVisible = true;
			public bool forceSquareButton = true;
			public Texture buttonTexture;
			public Texture backgroundTexture;
			public Vector2 center = new Vector2(0.25f, 0.7f);
			public Vector2 buttonSize = new Vector2(0.07f, 0.07f);
			public Vector2 backgroundSize = new Vector2(0.22f, 0.22f);
			public float sensitivity = 0.7f;
			public Vector2 axisMultiplier = new Vector2(1f, 1f);
			[HideInInspector]
			public bool active;
			[HideInInspector]
			public Vector2 axis = Vector2.zero;
			[HideInInspector]
			public int touchID = -1;
			[HideInInspector]
			public Vector2 centerDefault;
			[HideInInspector]
			public Vector2 backgroundCenter;
			[HideInInspector]
			public Vector2 buttonCenter;
			[HideInInspector]
			public float angle;
			/// <summary>
			/// CreateVirtualJoystick replaces this with a curve through (-1,1), (0,sensitivity) and
			/// (1,1), which scales each axis component so that small deflections are damped.
			/// </summary>
			[HideInInspector]
			public AnimationCurve sensitivityCurve = new AnimationCurve(
							new Keyframe(-1f, 1f),
							new Keyframe(1f, 1f),
							new Keyframe(1f, 1f));
			[HideInInspector]
			public float magnitude;
		}

		private float sw;
		private float sh;

		public Joystick[] virtualJoystick = new Joystick[1];
		
		private static List<Joystick> _virtualJoystick = new List<Joystick>();
		
		void Awake()
		{
			_virtualJoystick.Clear();
			foreach (Joystick j in virtualJoystick)
			{
				CreateVirtualJoystick(j);
			}
		}

		void Update()
		{
			sw = Screen.width;
			sh = Screen.height;
			
			UpdateVirtualJoysticks();
		}

		void OnGUI()
		{
			foreach (Joystick j in _virtualJoystick)
			{
				if (j.active || j.alwaysVisible)
				{
					if (j.backgroundTexture)
					{
						Rect r_back = createAbsRectFromRelCenterAndRelSize(j.backgroundCenter, j.backgroundSize, j.forceSquareButton);
						GUI.DrawTexture(r_back, j.backgroundTexture);
					}
					if (j.buttonTexture)
					{
						Rect r_button = createAbsRectFromRelCenterAndRelSize(j.buttonCenter, j.buttonSize, j.forceSquareButton);
                        GUI.DrawTexture(r_button, j.buttonTexture);
					}
				}
			}
		}
		
		private void UpdateVirtualJoysticks()
		{
			foreach (Joystick j in _virtualJoystick)
			{
				foreach (Touch t in Input.touches)
				{
					Vector2 tp;
					tp.x = t.position.x; 
					// Touch y counts up from the bottom of the screen while GUI rects count down
					// from the top, so y is flipped before testing against the rect.
					tp.y = sh - t.position.y;
					
					Vector2 relTp = convertVector2ToRelativeCoordinates(tp);
			
			        Rect r = createAbsRectFromRelCenterAndRelSize(j.backgroundCenter, j.backgroundSize, j.forceSquareButton);
					
			        // A touch that starts anywhere on the background recentres the joystick under
			        // the finger, so the stick starts at rest wherever it was grabbed.
			        if (t.phase == TouchPhase.Began && r.Contains(tp)){
			            j.active = true;
			            j.touchID = t.fingerId;
						j.center = relTp;
	
			            j.axis = Vector2.zero;
			            j.angle = 0f;
			            j.magnitude = 0f;
			        }
					if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
						if (t.fingerId == j.touchID){
							j.active = false;
							j.touchID = -1;
							j.center = j.centerDefault;
							j.axis = Vector2.zero;
							j.angle = 0f;
							j.magnitude = 0f;
						}
					}
					if (j.active && t.fingerId == j.touchID){
						Vector2 sp = relTp - j.center;
						float a = Vector2.Angle(sp, Vector2.up) * Mathf.Sign(sp.x);

						Vector2 s;
						// s is the largest offset the knob may take in direction a: half the gap
						// between background and button size on each axis. With forceSquareButton,
						// y is scaled by sw/sh because sizes are then in screen-width units while
						// y positions are height fractions. For example, on 1920×1080 with sizes
						// 0.22 and 0.07, pushing straight along y allows 0.075 × 1.78 ≈ 0.133.
						s.x = 0.5f * Mathf.Abs (j.backgroundSize.x - j.buttonSize.x) * Mathf.Sin(Mathf.Deg2Rad * a);
						s.y = 0.5f * Mathf.Abs (j.backgroundSize.y - j.buttonSize.y) * Mathf.Cos(Mathf.Deg2Rad * a);
						s.y *= j.forceSquareButton ? sw / sh : 1f; // needs to be sw, not sh, don't know why
						if (sp.sqrMagnitude > s.sqrMagnitude)
							sp = s;
						Vector2 rp;
						rp.x = j.center.x + sp.x;
						rp.y = j.center.y + sp.y;
						j.buttonCenter = Vector2.Lerp(j.buttonCenter, rp, Time.deltaTime * 5f);
						                         
						// The axis is the offset over its limit, capped at 1, then shaped by the
						// curve; y is negated because relative y grows downward, so pushing up
						// gives a positive y.
						j.axis = sp.normalized * Mathf.Clamp(sp.magnitude / s.magnitude, 0f, 1f);
						j.axis.x *= j.sensitivityCurve.Evaluate(j.axis.x) * j.axisMultiplier.x;
						j.axis.y *= -j.sensitivityCurve.Evaluate(j.axis.y) * j.axisMultiplier.y;

						// Angle in degrees from the upward screen direction, signed by the x
						// offset.
						j.angle = Vector2.Angle(sp, -Vector2.up) * Mathf.Sign(sp.x);
						j.magnitude = j.axis.magnitude;
					}
				}
				
				if (j.active){
					j.backgroundCenter = Vector2.Lerp(j.backgroundCenter, j.center, Time.deltaTime * 5f);
				}
				else{
					j.backgroundCenter = Vector2.Lerp(j.backgroundCenter, j.centerDefault, Time.deltaTime * 4f);
                    j.buttonCenter = Vector2.Lerp(j.buttonCenter, j.centerDefault, Time.deltaTime * 4f);
				}
			}
		}

		/// <summary>
		/// Must run before a joystick is used. It records the configured centre as the rest
		/// position, rebuilds the curve from sensitivity clamped to [0,1], and with
		/// forceSquareButton copies the x sizes into y so both are width fractions.
		/// </summary>
		public static void CreateVirtualJoystick(Joystick newJoystick)
		{
            newJoystick.centerDefault = newJoystick.center;
			newJoystick.backgroundCenter = newJoystick.center;
            newJoystick.buttonCenter = newJoystick.center;
			newJoystick.sensitivity = Mathf.Clamp(newJoystick.sensitivity, 0f, 1f);
			newJoystick.sensitivityCurve = new AnimationCurve(new Keyframe(-1f, 1f), new Keyframe(0f, newJoystick.sensitivity), new Keyframe(1f, 1f));
		
			if (newJoystick.forceSquareButton)
			{
				newJoystick.backgroundSize.y = newJoystick.backgroundSize.x;
				newJoystick.buttonSize.y = newJoystick.buttonSize.x;
			}
		
			_virtualJoystick.Add(newJoystick);
            Debug.Log("Virtual joystick '" + newJoystick.name + "' has been created.");
		}
		
		/// <summary>
		/// Removes only the first joystick with that name; the break ends the loop right after
		/// RemoveAt, before the enumerator advances again.
		/// </summary>
		public static void DestroyVirtualJoystick(string nameOfJoystickToBeDestroyed)
		{
			int i = 0;
			
			foreach (Joystick j in _virtualJoystick){
				if (j.name == nameOfJoystickToBeDestroyed){
					_virtualJoystick.RemoveAt(i);
                    Debug.Log("Virtual Button '" + nameOfJoystickToBeDestroyed + "' has been destroyed.");
					break;
				}
				i += 1;
			}
		}

		/// <summary>
		/// Turns a relative centre and size into a pixel rect. Width always scales by sw, and
		/// height scales by sw when square so the rect stays square in pixels: size 0.22 on a
		/// 1920-wide screen is about 422 px both ways.
		/// </summary>
		private Rect createAbsRectFromRelCenterAndRelSize(Vector2 inputCenter, Vector2 inputSize, bool forceSquareRect)
		{
			Rect calculatedRect = new Rect(0f, 0f, 0f, 0f);
			
	        calculatedRect.width = inputSize.x * sw;
			if (forceSquareRect){
	        	calculatedRect.height = inputSize.y * sw;
			} else {
				calculatedRect.height = inputSize.y * sh;
			}
	
			Vector2 ic = inputCenter;
			ic.x *= sw;
			ic.y *= sh;
			
	        calculatedRect.center = ic;	
			
			return calculatedRect;
		}
		
		private Vector2 convertVector2ToRelativeCoordinates(Vector2 inputCoord)
		{
			Vector2 calculatedCoord = Vector2.zero;
			
			calculatedCoord.x = inputCoord.x / sw;
			calculatedCoord.y = inputCoord.y / sh;
			
			return calculatedCoord;
		}

		public static Vector2 GetAxis(string name)
		{
			foreach (Joystick j in _virtualJoystick){
				if (j.name == name){
					return j.axis;
				}
			}
            Debug.Log("Warning: Virtual joystick with name '" + name + "' is not defined!");
			return Vector2.zero;
		}
		
		/// <summary>
		/// Leaves both outputs at zero when no joystick has that name; with duplicate names the
		/// last match wins.
		/// </summary>
		public static void GetAngleAndMagnitude(string name, out float angle, out float magnitude)
		{
			angle = 0f; 
			magnitude = 0f;
			
			foreach (Joystick j in _virtualJoystick){
				if (j.name == name){
					angle = j.angle;
					magnitude = j.magnitude;
				}
			}
		}
	}
}
