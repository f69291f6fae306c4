/*
 * Treats rectangular screen regions as touchpads whose axis is the per-frame finger movement
 * inside them, scaled to the pad's size. Pads sit in a static list that Awake clears and refills
 * from the inspector array, and other code reads them by name through GetAxis. Each Update resets
 * every axis to zero, so an axis is non-zero only on frames where a finger inside the pad moved.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MSP_Input
{
	public class VirtualTouchpad : MonoBehaviour
	{
		[System.Serializable]
		public class Touchpad
		{
			public string 	name = "name";
			public Rect		rect = new Rect(0.6f, 0.5f, 0.35f, 0.35f);
			public bool 	compensateForDeviceRoll = true;
		    public Vector2	axisMultiplier = new Vector2(1f, 1f);
			public Texture	backgroundTexture;
	      [HideInInspector] 
			public Vector2	axis = Vector2.zero;
	      [HideInInspector] 
			public Vector2	center;
	}

		private float sw;
		private float sh;
		
		public Touchpad[] virtualTouchPad = new Touchpad[1];
		
		static List<Touchpad> _virtualTouchPad = new List<Touchpad>();
		
		void Awake()
		{
			sw = Screen.width;
			sh = Screen.height;
			
			_virtualTouchPad.Clear();
			foreach (Touchpad t in virtualTouchPad)
			{
				CreateVirtualTouchPad(t);
			}
		}

		void Update()
		{
			sw = Screen.width;
			sh = Screen.height;
			
			UpdateVirtualTouchPads();
		}

		void OnGUI()
		{
			foreach (Touchpad t in _virtualTouchPad)
			{
                if (t.backgroundTexture)
				{
					Rect r = createAbsRectFromRelRect(t.rect);
					GUI.DrawTexture(r, t.backgroundTexture);
				}
			}
		}

		void UpdateVirtualTouchPads()
		{
			foreach (Touchpad t in _virtualTouchPad){
				t.axis = Vector2.zero;
				foreach (Touch tp in Input.touches){
					Vector2 c = convertVector2ToRelativeCoordinates(ConvertTouchPointToScreenPoint(tp.position));
					
					// Containment uses the touch position in relative, y-down coordinates to match
					// rect; with several fingers inside, the last one in Input.touches sets the
					// axis.
					if (t.rect.Contains(c)){
						Vector2 td = Vector2.zero;
						if (t.compensateForDeviceRoll){
							// Rotates the normalised finger delta by the device roll so that a
							// swipe keeps its direction relative to level; at 90 degrees x becomes
							// -dy/sh and y becomes dx/sw.
							float r = Mathf.Deg2Rad * GyroAccel.GetRoll();
						    float cr = Mathf.Cos(r);
						    float sr = Mathf.Sin(r);
							
							td.x = -(tp.deltaPosition.y / sh) * sr +  tp.deltaPosition.x / sw * cr;
							td.y = ( tp.deltaPosition.x / sw) * sr +  tp.deltaPosition.y / sh * cr;
							
						} else	{
							td = tp.deltaPosition;

							td.x /= sw;
							td.y /= sh;
						}
						
						// Dividing by the pad size makes a swipe across the whole pad worth
						// axisMultiplier; with width 0.35, a swipe of 0.035 of the screen gives
						// 0.1.
						td.x *= (t.axisMultiplier.x / t.rect.width);
						td.y *= (t.axisMultiplier.y / t.rect.height);
						
						t.axis = td;
					}
				}
			}
		}
		
		Vector2 ConvertTouchPointToScreenPoint(Vector2 touchPoint)
		{
			Vector2 tp;
			tp.x = touchPoint.x;
			tp.y = sh - touchPoint.y;
			
			return tp;
		}
		
		private Vector2 convertVector2ToRelativeCoordinates(Vector2 inputCoord)
		{
			Vector2 calculatedCoord = Vector2.zero;
			
			calculatedCoord.x = inputCoord.x / sw;
			calculatedCoord.y = inputCoord.y / sh;
			
			return calculatedCoord;
		}

		/// <summary>
		/// Returns zero and logs a warning for an unknown name; if names repeat, the first pad
		/// wins.
		/// </summary>
		public static Vector2 GetAxis(string name)
		{
			foreach (Touchpad t in _virtualTouchPad){
				if (t.name == name){
					return t.axis;
				}
			}
            Debug.Log("Warning: Virtual touchpad with name '" + name + "' is not defined!");
			return Vector2.zero;
		}
		
		private Rect createAbsRectFromRelRect(Rect inputRect)
		{
			Rect calculatedRect = new Rect(0f, 0f, 0f, 0f);
			
	        calculatedRect.x = inputRect.x * sw;
	        calculatedRect.y = inputRect.y * sh;
	        calculatedRect.width = inputRect.width * sw;
	        calculatedRect.height = inputRect.height * sh;
			
			return calculatedRect;
		}
		
		/// <summary>
		/// Registers the pad as given, without the centre and size setup the joystick version does.
		/// </summary>
		public static void CreateVirtualTouchPad(Touchpad newTouchPad)
		{
			_virtualTouchPad.Add(newTouchPad);
            Debug.Log("Virtual touchpad '" + newTouchPad.name + "' has been created.");
		}

		public static void DestroyVirtualTouchpad(string nameOfTouchpadToBeDestroyed)
		{
			int i = 0;
			
			foreach (Touchpad j in _virtualTouchPad){
				if (j.name == nameOfTouchpadToBeDestroyed){
					_virtualTouchPad.RemoveAt(i);
                    Debug.Log("Virtual Button '" + nameOfTouchpadToBeDestroyed + "' has been destroyed.");
					break;
				}
				i += 1;
			}
		}
	}
}
