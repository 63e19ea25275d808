// Stand-in for the Unity engine, which is not rebuilt here: the members that the scripts in src/ call,
// recording what they do in Engine.Log. There is no renderer and no physics simulation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only an empty object named after the original is made, with none of its components,
			// unlike Unity, which copies the original whole.
			var copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Record("make " + copy.name + " at " + position);
			return copy;
		}

		// Removes the object at the end of the frame in which t seconds have passed.
		public static void Destroy(Object obj, float t = 0)
		{
			// Only a GameObject can be destroyed here, and a component throws
			// InvalidCastException, unlike Unity, which removes just that component.
			Engine.Doomed.Add(((GameObject)obj, Engine.now + t));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Scene.Add(this);
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public void SetActive(bool value)
		{
			active = value;
			Engine.Record((value ? "show " : "hide ") + name);
		}

		public static GameObject Find(string name)
		{
			return Engine.Scene.Find(g => g.active && g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Animation animation => (Animation)gameObject.GetComponent(typeof(Animation));
		public Rigidbody rigidbody => (Rigidbody)gameObject.GetComponent(typeof(Rigidbody));
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Step(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Invokes.Add((this, methodName, Engine.now + time));
		}
	}

	public class Collider : Component { }

	public class GUIText : Component
	{
		public string text;
	}

	public class Rigidbody : Component
	{
		public void AddForce(Vector3 force)
		{
			Engine.Record("force " + force + " on " + gameObject.name);
		}
	}

	public enum QueueMode { PlayNow }

	// A clip plays for its length in clipLengths, as the scene holds it; one without a length plays until
	// another replaces it.
	public class Animation : Component
	{
		public readonly Dictionary<string, float> clipLengths = new Dictionary<string, float>();
		private string playing;
		private double started;

		public bool IsPlaying(string name)
		{
			return playing == name && !(clipLengths.TryGetValue(name, out float length) && Engine.now >= started + length);
		}

		public void CrossFadeQueued(string name, float fadeLength, QueueMode queue)
		{
			// The clip starts at once and fadeLength and queue are ignored, unlike Unity, which
			// queues it behind the clips playing.
			playing = name;
			started = Engine.now;
			Engine.Record("animation " + name + " on " + gameObject.name);
		}
	}

	public class Camera : Component
	{
		public static Camera main => (Camera)Engine.Scene.Find(g => g.active && g.tag == "MainCamera")?.GetComponent(typeof(Camera));

		public Ray ScreenPointToRay(Vector3 position)
		{
			// The position is ignored and an empty ray returned, unlike Unity, which casts it from
			// the camera through that point.
			return new Ray();
		}
	}

	public class AudioSource : Component
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Engine.Record("sound " + clip.name + " at " + position);
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class GUIStyle { }
	public struct Ray { }
	public struct RaycastHit { }

	public struct Quaternion
	{
		public float x, y, z, w;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float time => (float)Engine.now;
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 600 screen, unlike Unity, which reports the real window size.
		/// </summary>
		public static int width => 800;
		public static int height => 600;
	}

	public static class Input
	{
		internal static bool clicked;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && clicked;
		}
	}

	public static class Mathf
	{
		public static float Round(float f) => (float)Math.Round(f);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Engine.LoadedLevel = name;
			Engine.unload = true;
			Engine.Record("load " + name);
		}

		public static void OpenURL(string url)
		{
			Engine.Record("open " + url);
		}
	}

	public static class GUI
	{
		public static void Label(Rect position, Texture image)
		{
			Engine.Labels.Add(image.name);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Engine.Labels.Add(text);
		}

		// True in the frame of a click inside position; GUI's y runs from the top of the screen.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return Input.clicked && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}
	}
}
