// A plain stand-in for the Unity engine: objects, components and the transform hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original)                   // copies a prefab or object into the scene.
		{
			// Casts to GameObject, so passing a component throws here, whereas Unity clones the
			// component's GameObject and returns the copied component.
			return Clone((GameObject)original, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Clone((GameObject)original, null);
			clone.transform.position = position;
			return clone;
		}

		public static T[] FindObjectsOfType<T>() where T : Component        // on active scene objects.
		{
			// Takes only the first T on each object, unlike Unity, which returns every matching
			// component.
			return Engine.objects.FindAll(o => o.activeInHierarchy && o.GetComponent<T>() != null).ConvertAll(o => o.GetComponent<T>()).ToArray();
		}

		public static void Destroy(Object obj)                              // takes effect at the end of the frame.
		{
			Engine.destroyed.Add(obj);
		}

		static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject clone = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
			clone.tag = original.tag;
			clone.activeSelf = original.activeSelf;
			clone.transform.parent = parent;
			clone.transform.localPosition = parent == null ? original.transform.position : original.transform.localPosition;
			clone.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				Component copy = (Component)c.MemberwiseClone();            // every field value is copied.
				copy.gameObject = clone;
				if (copy is MonoBehaviour m) m.started = false;
				clone.components.Add(copy);
			}
			foreach (Transform child in original.transform)
				Clone(child.gameObject, clone.transform);
			return clone;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name)                                      // a new object is a scene object.
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Only sets the flag; Unity would also call OnEnable or OnDisable on the object's
		/// behaviours.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return default(T);
		}

		public static GameObject Find(string name)                          // active scene objects only.
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws.
			return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;                                              // Start has run.

		public static void print(object message) { System.Console.WriteLine(message); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Vector3 localPosition;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 position                                             // world position: parent's plus the local offset.
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Transform parent                                             // keeps the world position.
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Matches a direct child's name only; Unity's Find also follows slash-separated paths.
		/// </summary>
		public Transform Find(string name) { return children.Find(t => t.name == name); }
		public Transform FindChild(string name) { return Find(name); }

		public IEnumerator GetEnumerator()                                  // by index over the live list, as Unity's does.
		{
			for (int i = 0; i < children.Count; i++)
				yield return children[i];
		}
	}
}
