// Stand-in engine's host part: NOT Unity's API. What Unity's player and scene files do, for the example program and tests.
using System;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>build makes the scene's objects in code; they get no messages until it ends.</summary>
		public static void RegisterScene(string name, Action build) { Runtime.scenes[name] = build; }

		/// <summary>Loads now: destroys all objects not DontDestroyOnLoad, runs build, then wakes the scene (Awake/OnEnable for active objects, in creation order).</summary>
		public static void LoadScene(string name) { Runtime.LoadNow(name); }

		/// <summary>Runs frames of 1/60 s.</summary>
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
				Runtime.Step();
		}

		/// <summary>The touch goes down at screenPoint (GetMouseButtonDown true during the next frame stepped); while held, it only moves.</summary>
		public static void Press(Vector2 screenPoint) { Input.Press(screenPoint); }

		/// <summary>The touch goes up; GetMouseButtonUp is true during the next frame stepped.</summary>
		public static void Release() { Input.Release(); }

		/// <summary>Marks root and its tree as an asset: out of the scene, no messages, not found by Find.</summary>
		public static GameObject MakePrefab(GameObject root) { return Runtime.MakePrefab(root); }

		/// <summary>Destroys everything (also DontDestroyOnLoad objects), resets Time and Input; registered scenes are kept.</summary>
		public static void Quit() { Runtime.Quit(); }
	}
}
