// A plain stand-in for the Unity engine: input, application, camera, resources, saved prefs,
// physics bodies, animator, audio and UI text. Nothing is rendered or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		public static int touchCount { get { return Engine.touches.Length; } }
		public static Touch GetTouch(int index) { return Engine.touches[index]; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseUp; }
	}

	public static class Application
	{
		public static bool isEditor { get; internal set; }                  // false: a built player.
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }     // at the end of the frame.
		public static void Quit() { Engine.quit = true; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize;

		public static Camera main                                           // on the active object tagged MainCamera.
		{
			get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
		}
	}

	public static class Resources
	{
		public static Object Load(string path, System.Type systemTypeInstance)
		{
			return Engine.prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;
		}
	}

	public static class PlayerPrefs                                         // kept in memory for the run.
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) ? (int)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) ? (string)v : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public class Rigidbody2D : Component                                    // mass 1, no gravity, no collisions.
	{
		public Vector2 velocity;

		public void AddForce(Vector2 force) { velocity = new Vector2(velocity.x + force.x * Engine.fixedStep, velocity.y + force.y * Engine.fixedStep); }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();    // copied on write, so clones don't share it.

		public void SetBool(string name, bool value) { bools = new Dictionary<string, bool>(bools) { [name] = value }; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play() { Engine.played.Add(clip?.name); }              // recorded, not heard.
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D { }

	public class HideInInspector : System.Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
