// Stand-in for the Unity engine (not Unity's code): time, input, logging, random numbers, the
// camera's raycast and the UI's canvas group, with only the members that src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z);

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Time
	{
		public static float deltaTime => Player.FrameTime;
	}

	public enum KeyCode { Escape }

	/// <summary>Each is true for the one frame after the host presses the key or clicks.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static bool mouse;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

		public static bool GetMouseButtonDown(int button) => button == 0 && mouse;
	}

	public static class Application
	{
		public static void Quit() => Player.Quitting = true;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Sprite : Object
	{
		/// <summary>A blank, named sprite.</summary>
		public Sprite(string name) => this.name = name;
	}

	public class CanvasGroup : Component
	{
		float value = 1;

		/// <summary>Clamped to 0..1.</summary>
		public float alpha { get => value; set => this.value = Math.Clamp(value, 0, 1); }
		public bool interactable { get; set; } = true;
	}

	public class Collider : Component
	{
	}

	public struct Ray
	{
		internal Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public class Camera : Component
	{
		/// <summary>The first active camera.</summary>
		public static Camera main => Player.Objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = position };
	}

	public static class Physics
	{
		/// <summary>Hits the active object with a collider at the ray's point.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			var collider = Player.Objects.Select(o => o.GetComponent<Collider>()).FirstOrDefault(c => c != null && c.transform.position == ray.origin);
			hitInfo = new RaycastHit { collider = collider };
			return collider != null;
		}
	}
}
