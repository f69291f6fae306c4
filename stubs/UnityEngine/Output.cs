// Stand-in for the Unity engine: output devices and services. GUI records what is drawn, sound is
// printed, and the game services answer that no player is signed in.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public static class GUI
	{
		/// <summary>
		/// Stand-in's own: what the last frame's OnGUI drew.
		/// </summary>
		public static List<(Texture image, Rect position)> drawn = new List<(Texture, Rect)>();

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add((image, position));
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("Sound: " + clip.name);
		}
	}

	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine("Game services: achievement " + achievementID + " at " + progress + " (no player signed in)");
			callback(false);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("Game services: score " + score + " on " + board + " (no player signed in)");
			callback(false);
		}
	}
}
