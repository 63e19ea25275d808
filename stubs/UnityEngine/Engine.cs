// Stand-in for the Unity engine: the host's part. It loads the scripts into a scene, runs its frames,
// calling the scripts by name as Unity does, and records what the engine did for the example and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> Scene = new List<GameObject>();
		public static readonly List<(float time, string what)> Log = new List<(float, string)>();
		public static readonly List<string> Labels = new List<string>(); // drawn by OnGUI in the last frame
		public static string LoadedLevel;
		internal static bool unload;
		internal static double now;
		private static double fixedTime; // of the next fixed step, every 0.02 s as Unity's default
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> Routines = new List<(MonoBehaviour, IEnumerator, double)>();
		internal static readonly List<(MonoBehaviour owner, string method, double due)> Invokes = new List<(MonoBehaviour, string, double)>();
		internal static readonly List<(GameObject obj, double due)> Doomed = new List<(GameObject, double)>();

		internal static void Record(string what)
		{
			Log.Add((Time.time, what));
		}

		public static void Reset()
		{
			Unload();
			Log.Clear();
			Labels.Clear();
			LoadedLevel = null;
			now = 0;
			fixedTime = 0;
		}

		private static void Unload()
		{
			unload = false;
			Scene.Clear();
			Routines.Clear();
			Invokes.Clear();
			Doomed.Clear();
		}

		// An object named name with the script added; each field the script leaves empty gets a blank
		// placeholder named after it, as a scene's inspector would hold (GameObjects inactive).
		public static MonoBehaviour Add(Type script, string name)
		{
			var behaviour = (MonoBehaviour)new GameObject(name).AddComponent(script);
			foreach (var field in script.GetFields())
				if (field.GetValue(behaviour) == null && Blank(field.FieldType, field.Name) is object blank)
					field.SetValue(behaviour, blank);
			return behaviour;
		}

		private static object Blank(Type type, string name)
		{
			if (type == typeof(GameObject))
				return new GameObject(name) { active = false };
			if (type == typeof(GUIText))
				return new GameObject(name).AddComponent(type);
			if (type == typeof(GUIStyle))
				return new GUIStyle();
			if (!type.IsSubclassOf(typeof(Object)))
				return null;
			var blank = (Object)Activator.CreateInstance(type);
			blank.name = name;
			return blank;
		}

		// Runs a coroutine to its next yield; it resumes in a later frame once its WaitForSeconds has passed.
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				Routines.Add((owner, routine, now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
		}

		// One frame of the given length; click is a mouse click at a screen point (y from the bottom).
		public static void Frame(float seconds, Vector3? click = null)
		{
			Time.deltaTime = seconds;
			Input.clicked = click != null;
			Input.mousePosition = click ?? Input.mousePosition;
			Labels.Clear();
			var routines = TakeDue(Routines, r => r.due);
			var invokes = TakeDue(Invokes, i => i.due);
			var scripts = Scene.Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var s in scripts.Where(s => !s.awoken))
			{
				s.awoken = true;
				Call(s, "Awake");
			}
			foreach (var s in scripts.Where(s => !s.started))
			{
				s.started = true;
				Call(s, "Start");
			}
			for (; fixedTime <= now; fixedTime += 0.02)
				scripts.ForEach(s => Call(s, "FixedUpdate"));
			invokes.ForEach(i => Call(i.owner, i.method));
			scripts.ForEach(s => Call(s, "Update"));
			routines.ForEach(r => Step(r.owner, r.routine));
			scripts.ForEach(s => Call(s, "OnGUI"));
			TakeDue(Doomed, d => d.due).ForEach(d => Remove(d.obj));
			if (unload)
				Unload();
			now += seconds;
		}

		private static List<T> TakeDue<T>(List<T> list, Func<T, double> due)
		{
			var taken = list.FindAll(x => due(x) <= now);
			list.RemoveAll(x => due(x) <= now);
			return taken;
		}

		private static void Call(MonoBehaviour script, string method)
		{
			if (script.GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(script, null) is IEnumerator routine)
				script.StartCoroutine(routine);
		}

		// Its coroutines and invokes end with it.
		private static void Remove(GameObject obj)
		{
			if (!Scene.Remove(obj))
				return;
			Record("remove " + obj.name);
			Routines.RemoveAll(r => r.owner.gameObject == obj);
			Invokes.RemoveAll(i => i.owner.gameObject == obj);
		}
	}
}
