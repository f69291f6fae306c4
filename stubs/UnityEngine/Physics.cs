// Stand-in for the Unity engine: colliders, a ray test against boxes, and an orthographic camera.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
	}

	/// <summary>
	/// Its box is the object's position plus or minus half its localScale.
	/// </summary>
	public class BoxCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
	}

	public class MeshRenderer : Behaviour
	{
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>
		/// Finds the nearest enabled BoxCollider of an active object that the ray crosses.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (BoxCollider box in GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled))
			{
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					float low = box.transform.position[i] - box.transform.localScale[i] / 2 - ray.origin[i];
					float high = box.transform.position[i] + box.transform.localScale[i] / 2 - ray.origin[i];
					if (ray.direction[i] == 0)
					{
						far = low <= 0 && 0 <= high ? far : -1;
						continue;
					}
					float enter = low / ray.direction[i], exit = high / ray.direction[i];
					near = Math.Max(near, Math.Min(enter, exit));
					far = Math.Min(far, Math.Max(enter, exit));
				}
				if (near <= far && near < hitInfo.distance)
				{
					hitInfo = new RaycastHit { collider = box, distance = near };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public static class LayerMask
	{
		/// <summary>
		/// The built-in layers, and the game's own "Player" layer at 8.
		/// </summary>
		private static string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player" };

		public static string LayerToName(int layer)
		{
			return layer >= 0 && layer < layers.Length ? layers[layer] : "";
		}

		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(layers, layerName);
		}
	}

	/// <summary>
	/// An orthographic view, orthographicSize units from its centre to its top edge, centred on its
	/// transform and looking along +z.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unitsPerPixel = 2 * orthographicSize / Screen.height;
			return transform.position + new Vector3((position.x - Screen.width / 2f) * unitsPerPixel, (position.y - Screen.height / 2f) * unitsPerPixel, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float pixelsPerUnit = Screen.height / (2 * orthographicSize);
			Vector3 offset = position - transform.position;
			return new Vector3(Screen.width / 2f + offset.x * pixelsPerUnit, Screen.height / 2f + offset.y * pixelsPerUnit, offset.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), new Vector3(0, 0, 1));
		}
	}
}
