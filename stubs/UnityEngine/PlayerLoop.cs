// Stand-in for the Unity engine: PlayerLoop is the stand-in's own player loop, which the host (the
// example or a test) calls once a frame in place of the engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static List<(MonoBehaviour script, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();

		internal static List<Object> toDestroy = new List<Object>();

		/// <summary>
		/// Plays one frame of the given length: Start for new scripts, Update, the Invoke calls that
		/// fell due, OnGUI, then the removal of destroyed objects.
		/// </summary>
		public static void Frame(float length)
		{
			Time.deltaTime = length * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] scripts = running();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started))
			{
				script.started = true;
				Object.call(script, "Start");
			}
			foreach (MonoBehaviour script in scripts.Where(s => s.enabled && s.gameObject.activeInHierarchy))
			{
				Object.call(script, "Update");
			}
			foreach (var due in invokes.Where(i => i.time <= Time.time).ToArray())
			{
				invokes.Remove(due);
				if (due.script.gameObject)
				{
					Object.call(due.script, due.method);
				}
			}
			GUI.drawn.Clear();
			foreach (MonoBehaviour script in running())
			{
				Object.call(script, "OnGUI");
			}
			foreach (GameObject gameObject in toDestroy.OfType<GameObject>())
			{
				gameObject.markDestroyed();
			}
			toDestroy.Clear();
			GameObject.scene.RemoveAll(g => g.destroyed);
		}

		/// <summary>
		/// Empties the scene.
		/// </summary>
		public static void Clear()
		{
			GameObject.scene.ForEach(g => g.destroyed = true);
			GameObject.scene.Clear();
			invokes.Clear();
			toDestroy.Clear();
		}

		private static MonoBehaviour[] running()
		{
			return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToArray();
		}
	}
}
