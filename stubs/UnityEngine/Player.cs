// Stand-in for the Unity player loop (not Unity's API): the host boots it with a build list of
// scenes, presses keys, clicks and runs frames. Scene loads take effect at the end of a frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Player
	{
		public const float FrameTime = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static (string name, Action build)[] scenes = { };
		internal static int frame, scene, pending = -1;
		internal static double time;

		public static bool Quitting { get; internal set; }

		/// <summary>The live, active objects, in the order they were made.</summary>
		public static IEnumerable<GameObject> Objects => objects.Where(o => o.active).ToList();

		/// <summary>Destroys every object and loads build index 0.</summary>
		public static void Boot(params (string name, Action build)[] buildList)
		{
			foreach (var o in objects.ToList()) Object.Destroy(o);
			scenes = buildList;
			pending = -1;
			Quitting = Input.mouse = false;
			Input.keys.Clear();
			Load(0);
		}

		internal static void Load(int index)
		{
			foreach (var o in objects.ToList()) if (!o.kept) Object.Destroy(o);
			scene = index;
			scenes[index].build();
		}

		public static void PressKey(KeyCode key) => Input.keys.Add(key);

		public static void Click(Vector3 point)
		{
			Input.mouse = true;
			Input.mousePosition = point;
		}

		/// <summary>Start (once), Update, the coroutines that are due, then a pending scene load.</summary>
		public static void Frame()
		{
			frame++;
			time += FrameTime;
			foreach (var b in Behaviours()) if (b.Live && !b.started) { b.started = true; b.Send("Start"); }
			foreach (var b in Behaviours()) if (b.Live) b.Send("Update");
			foreach (var b in Behaviours()) b.Resume();
			Input.mouse = false;
			Input.keys.Clear();
			if (pending < 0) return;
			var next = pending;
			pending = -1;
			Load(next);
			foreach (var b in Behaviours()) if (b.Live) b.Send("OnLevelWasLoaded", scene);
		}

		/// <summary>Frames for the given seconds of game time, or until the player quits.</summary>
		public static void Run(double seconds)
		{
			for (var end = time + seconds - 1e-6; time < end && !Quitting;) Frame();
		}

		static List<MonoBehaviour> Behaviours() => Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
	}
}
