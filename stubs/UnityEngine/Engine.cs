// A plain stand-in for the Unity engine: the host side that the example and the tests drive.
// It keeps the scene, runs frames, loads scenes by index and hands in input and trigger contacts.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float fixedStep = 0.02f;                               // one fixed step a frame.
		public static readonly List<GameObject> objects = new List<GameObject>();     // scene objects in creation order.
		public static readonly List<string> played = new List<string>();   // clips played, in order.
		public static bool quit;                                            // Application.Quit was asked for.
		public static int scene = -1;                                       // the loaded scene's index.
		public static int loads;                                            // scene loads so far.
		internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static readonly List<Object> destroyed = new List<Object>();
		internal static int pendingLevel = -1;
		internal static Touch[] touches = new Touch[0];
		internal static bool mouseDown, mouseUp;

		public static void Reset()                                          // a new run.
		{
			objects.Clear(); played.Clear(); scenes.Clear(); prefabs.Clear(); destroyed.Clear(); PlayerPrefs.values.Clear();
			quit = false; scene = pendingLevel = -1; loads = 0; Time.timeScale = 1; Application.isEditor = false;
			SetTouches(); SetMouse(false, false);
		}

		public static void AddScene(int index, Action build) { scenes[index] = build; }

		public static GameObject Prefab(GameObject obj, string path = null) // an asset: out of the scene, loadable by path.
		{
			Remove(obj);
			if (path != null) prefabs[path] = obj;
			return obj;
		}

		public static void Load(int index)                                  // every scene object goes, scene index is built.
		{
			objects.Clear(); destroyed.Clear(); pendingLevel = -1;
			scene = index; loads++;
			scenes[index]();
		}

		public static void SetTouches(params TouchPhase[] phases)           // this frame's touches.
		{
			touches = Array.ConvertAll(phases, p => new Touch { phase = p });
		}

		public static void SetMouse(bool down, bool up) { mouseDown = down; mouseUp = up; }
		public static void SetEditor(bool editor) { Application.isEditor = editor; }

		public static void Trigger(GameObject target, Collider2D other)     // what physics raises on a trigger contact.
		{
			foreach (MonoBehaviour b in target.components.FindAll(c => c is MonoBehaviour))
				Call(b, "OnTriggerEnter2D", other);
		}

		public static void Frame()
		{
			for (int i = 0; i < objects.Count; i++)                         // objects made in a Start get started too.
				foreach (MonoBehaviour b in Behaviours(objects[i]))
					if (!b.started) { b.started = true; Call(b, "Start"); }
			if (Time.timeScale != 0)
			{
				Time.deltaTime = fixedStep;
				Each("FixedUpdate");
				foreach (GameObject o in objects)
				{
					Rigidbody2D body = o.GetComponent<Rigidbody2D>();
					if (body != null && o.activeInHierarchy) o.transform.position += (Vector3)body.velocity * fixedStep;
				}
			}
			Time.deltaTime = fixedStep * Time.timeScale;
			Each("Update");
			SetTouches(); SetMouse(false, false);
			foreach (Object o in destroyed)
				if (o is GameObject g) { Remove(g); g.transform.parent = null; }
			destroyed.Clear();
			if (pendingLevel >= 0) Load(pendingLevel);
		}

		static void Remove(GameObject obj)
		{
			objects.Remove(obj);
			foreach (Transform child in obj.transform) Remove(child.gameObject);
		}

		static void Each(string method)
		{
			for (int i = 0; i < objects.Count; i++)
				foreach (MonoBehaviour b in Behaviours(objects[i]))
					if (b.started) Call(b, method);
		}

		static List<Component> Behaviours(GameObject obj)                   // enabled behaviours on an active object.
		{
			return obj.activeInHierarchy ? obj.components.FindAll(c => c is MonoBehaviour b && b.enabled) : new List<Component>();
		}

		static void Call(MonoBehaviour b, string method, params object[] args)  // by name, private ones too.
		{
			try
			{
				b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e)                                             // logged and the frame goes on, as in Unity.
			{
				Console.Error.WriteLine(e.GetType().Name + " in " + b.GetType().Name + "." + method + ": " + e.Message);
			}
		}
	}
}
