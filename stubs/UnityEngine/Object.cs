// Stand-in for the Unity engine (not Unity's code): objects, components and behaviours, with only
// the members that src/ and example/ call. The frames that drive them are in Player.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		internal virtual bool Dead => destroyed;

		/// <summary>Destroyed at once: no more messages, its coroutines stop, Find no longer sees it.</summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject gameObject) Player.objects.Remove(gameObject);
		}

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.Dead, bNull = b is null || b.Dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => ReferenceEquals(this, other);

		public override int GetHashCode() => base.GetHashCode();
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, active = true;

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		/// <summary>A MonoBehaviour's Awake runs at once.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour && behaviour.Live) behaviour.Send("Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>Active objects only.</summary>
		public static GameObject Find(string name) => Player.objects.FirstOrDefault(o => o.active && o.name == name);

		public void SetActive(bool value) => active = value;

		/// <summary>Calls the method on every behaviour of the object.</summary>
		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				if (behaviour.Live) received |= behaviour.Send(methodName);
			if (!received) Debug.Log($"SendMessage {methodName} has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		internal override bool Dead => destroyed || gameObject.Dead;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
	}

	public class MonoBehaviour : Component
	{
		// A routine waits for a later frame than the one it yielded in, and for its wake time.
		readonly List<(IEnumerator routine, int frame, double wake)> routines = new List<(IEnumerator, int, double)>();
		internal bool started;

		internal bool Live => !Dead && gameObject.active;

		/// <summary>Runs the routine to its first yield at once.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((routine, Player.frame, Player.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal void Resume()
		{
			foreach (var waiting in routines.ToList())
			{
				if (!Live) return;
				if (waiting.frame == Player.frame || Player.time < waiting.wake - 1e-6) continue;
				routines.Remove(waiting);
				StartCoroutine(waiting.routine);
			}
		}

		/// <summary>Messages are found by name, public or private, on the script's own class.</summary>
		internal bool Send(string method, params object[] args)
		{
			var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
			var found = GetType().GetMethod(method, flags, null, args.Select(a => a.GetType()).ToArray(), null);
			found?.Invoke(this, args);
			return found != null;
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
