// Stand-in for the Unity engine (UnityEngine), not the engine itself: objects, components, the messages
// that scripts receive, Invoke, a plain 2-D rigidbody step and scene loading, with only the members that
// src/ calls. No renderer and no collision detection: the host program runs the frames and says when two
// objects touch, through Engine (host-facing, not part of Unity's API).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original)
		{
			var t = ((GameObject)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		/// <summary>Copies the object with its children and components into the scene; the copied scripts'
		/// fields that point into the original's hierarchy point into the copy's.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>();
			var copy = Copy((GameObject)original, null, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var script in map.Values.OfType<MonoBehaviour>())
				foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (field.GetValue(script) is object value && map.TryGetValue(value, out var mapped))
						field.SetValue(script, mapped);
			foreach (var script in copy.Scripts().Where(s => s.gameObject.activeInHierarchy).ToList())
				Engine.Call(script, "OnEnable");
			return copy;
		}

		static GameObject Copy(GameObject original, GameObject parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(original.name, parent) { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (var component in original.components)
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				if (clone is MonoBehaviour script)
					Engine.behaviours.Add(script);
				map[component] = clone;
			}
			foreach (var child in original.transform.children)
				Copy(child.gameObject, copy, map);
			return copy;
		}

		/// <summary>Removes the object at once: OnDisable, then OnDestroy, to its scripts and its children's.</summary>
		public static void Destroy(Object obj)
		{
			((GameObject)obj).Remove();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).keep = true;
		}

		/// <summary>The components of type T on objects shown in the scene.</summary>
		public static T[] FindObjectsOfType<T>()
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool prefab;
		internal bool keep, destroyed;

		/// <summary>A scene object, or with prefab (or under a prefab) a template that the game never finds,
		/// starts or updates.</summary>
		public GameObject(string name, GameObject parent = null, bool prefab = false)
		{
			this.name = name;
			this.prefab = prefab || (parent != null && parent.prefab);
			transform = new Transform { gameObject = this, parent = parent?.transform };
			if (!this.prefab)
				Engine.objects.Add(this);
		}

		public bool activeSelf { get; internal set; } = true;

		public bool activeInHierarchy
		{
			get { return !prefab && !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public void SetActive(bool value)
		{
			var before = Scripts().Where(s => s.gameObject.activeInHierarchy).ToList();
			activeSelf = value;
			foreach (var script in Scripts().ToList())
				if (script.gameObject.activeInHierarchy != before.Contains(script))
					Engine.Call(script, before.Contains(script) ? "OnDisable" : "OnEnable");
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour script && !prefab)
			{
				Engine.behaviours.Add(script);
				if (activeInHierarchy)
					Engine.Call(script, "OnEnable");
			}
			return component;
		}

		/// <summary>Calls the method of that name on each script of the object, with the argument when the
		/// method takes one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy)
				return;
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(script, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
		}

		/// <summary>The components of type T on the object and its children, the object's first.</summary>
		internal IEnumerable<T> InTree<T>()
		{
			return Tree().SelectMany(g => g.components).OfType<T>();
		}

		internal IEnumerable<MonoBehaviour> Scripts() { return InTree<MonoBehaviour>(); }

		internal void Remove()
		{
			if (destroyed)
				return;
			foreach (var script in Scripts().Where(s => s.gameObject.activeInHierarchy).ToList())
				Engine.Call(script, "OnDisable");
			foreach (var script in Scripts().ToList())
				Engine.Call(script, "OnDestroy");
			foreach (var g in Tree().ToList())
			{
				g.destroyed = true;
				Engine.objects.Remove(g);
			}
			transform.parent = null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		/// <summary>The object itself first, then its children.</summary>
		public T GetComponentInChildren<T>()
		{
			return gameObject.InTree<T>().FirstOrDefault();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, -1f);
		}

		/// <summary>Calls the method after time seconds of scaled time, then every repeatRate seconds.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Engine.now + time, rate = repeatRate });
		}
	}

	/// <summary>What the host program calls to run the game; not part of Unity's API.</summary>
	public static class Engine
	{
		public const float step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static List<Action> later = new List<Action>();
		internal static double now;

		/// <summary>The builder of each scene, by its index, for Application.LoadLevel.</summary>
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
		}

		/// <summary>What a stand-in service answers on the next frame, whether or not time runs.</summary>
		internal static void Later(Action answer) { later.Add(answer); }

		/// <summary>One frame of 0.02 s: the answers of the last frame's requests; pending Starts; while
		/// time runs, FixedUpdate, the rigidbodies' step and the due Invokes; then Update.</summary>
		public static void Frame()
		{
			Input.NextFrame();
			var answers = later;
			later = new List<Action>();
			answers.ForEach(answer => answer());
			StartPending();
			if (Time.timeScale > 0)
			{
				now += step * Time.timeScale;
				Send("FixedUpdate");
				foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
					body.Step(step);
				RunInvokes();
			}
			Send("Update");
			behaviours.RemoveAll(b => b.gameObject.destroyed);
		}

		/// <summary>A contact between two objects, as physics would report it to both.</summary>
		public static void Touch(GameObject a, GameObject b)
		{
			StartPending();
			var colliderA = a.GetComponent<Collider2D>();
			var colliderB = b.GetComponent<Collider2D>();
			if (colliderA.isTrigger || colliderB.isTrigger)
			{
				a.SendMessage("OnTriggerEnter2D", colliderB);
				b.SendMessage("OnTriggerEnter2D", colliderA);
			}
			else
			{
				a.SendMessage("OnCollisionEnter2D", new Collision2D(b));
				b.SendMessage("OnCollisionEnter2D", new Collision2D(a));
			}
		}

		static void StartPending()
		{
			for (int i = 0; i < behaviours.Count; i++)
			{
				var script = behaviours[i];
				if (!script.started && script.gameObject.activeInHierarchy)
				{
					script.started = true;
					Call(script, "Start");
				}
			}
		}

		static void Send(string message)
		{
			foreach (var script in behaviours.ToList())
				if (script.started && script.gameObject.activeInHierarchy)
					Call(script, message);
		}

		static void RunInvokes()
		{
			invokes.RemoveAll(i => i.target.gameObject.destroyed);
			Invocation next;
			while ((next = invokes.Where(i => i.due <= now + 1e-6).OrderBy(i => i.due).FirstOrDefault()) != null)
			{
				if (next.rate < 0)
					invokes.Remove(next);
				else
					next.due += next.rate;
				if (!next.target.gameObject.destroyed)
					Call(next.target, next.method);
			}
		}

		/// <summary>Calls a script's method by name, public or private; as in Unity, an exception in it is
		/// logged and the frame goes on.</summary>
		internal static void Call(MonoBehaviour script, string name, object value = null)
		{
			var method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				method.Invoke(script, method.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}
	}
}
