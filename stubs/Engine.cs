// Stand-in for the Unity engine, not Unity itself: objects, components, messages, coroutines and the
// frame loop, driven by the host through Engine. No renderer and no physics engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static double now;
		internal static int frame;
		public static bool HasQuit;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double until; }

		public static void Reset()
		{
			objects.Clear(); doomed.Clear(); routines.Clear();
			now = 0; frame = 0; HasQuit = false; Time.deltaTime = 0.02f;
			Input.Clear(); GUI.drawn.Clear();
			Screen.fullScreen = Screen.lockCursor = false;
			Application.loadedLevelName = null;
		}

		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (int i = (int)Math.Round(seconds / deltaTime); i > 0 && !HasQuit; i--)
				Step(deltaTime);
		}

		public static void Step(float deltaTime = 0.02f)
		{
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour b in Live(false))
			{
				b.started = true;
				Call(b, "Start");
			}
			// One FixedUpdate pass runs per step, and each Rigidbody and HingeJoint then moves
			// once by the step's deltaTime. Unity instead runs FixedUpdate and physics on their
			// own fixed timestep, zero or more times a frame.
			Each("FixedUpdate");
			foreach (Component c in All<Component>())
				if (c is Rigidbody r) r.Step(); else if (c is HingeJoint h) h.Step();
			Each("Update");
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && frame >= r.frame && now + 1e-4 >= r.until)
					Advance(r);
			Each("LateUpdate");
			GUI.drawn.Clear();
			GUI.color = new Color(1, 1, 1, 1);
			Each("OnGUI");
			foreach (Object o in doomed.ToArray())
				Remove(o);
			doomed.Clear();
			now += deltaTime;
			frame++;
			Input.Roll();
		}

		internal static IEnumerable<T> All<T>() where T : Component
		{
			return objects.Where(o => o.active).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		static IEnumerable<MonoBehaviour> Live(bool started)
		{
			return All<MonoBehaviour>().Where(b => b.enabled && b.started == started);
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Live(true))
				if (b.enabled && b.gameObject.active && !b.destroyed)
					Call(b, message);
		}

		internal static bool Call(Component target, string name, object value = null)
		{
			string key = target.GetType().FullName + "." + name;
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1 && m.DeclaringType.Namespace != "UnityEngine");
			if (method == null)
				return false;
			object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
			if (method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
				StartCoroutine((MonoBehaviour)target, routine);
			return true;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame + 1;
			r.until = r.body.Current is WaitForSeconds wait ? now + wait.seconds : 0;
		}

		internal static void StopCoroutines(GameObject o)
		{
			routines.RemoveAll(r => r.owner.gameObject == o);
		}

		static void Remove(Object o)
		{
			o.destroyed = true;
			if (o is GameObject gameObject)
			{
				foreach (Transform child in gameObject.transform.children.ToArray())
					Remove(child.gameObject);
				gameObject.transform.parent = null;
				objects.Remove(gameObject);
				StopCoroutines(gameObject);
			}
			else if (o is Component component)
			{
				component.gameObject.components.Remove(component);
				routines.RemoveAll(r => r.owner == component);
			}
		}

		internal static Type FindType(string className)
		{
			return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
				.First(t => t.Name == className && typeof(Component).IsAssignableFrom(t));
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object exists)
		{
			return exists != null && !exists.destroyed;
		}

		internal Object Clone() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj)
		{
			Engine.doomed.Add(obj);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, because a component passed in fails the cast.
			// Unity instead clones the component's whole object and returns the copied component.
			GameObject copy = ((GameObject)original).Copy();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// A component passed in fails the cast to GameObject. Unity instead keeps the component's
		/// whole object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public HingeJoint hingeJoint { get { return GetComponent<HingeJoint>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				// Only enabling calls OnEnable. Setting enabled to false sends no OnDisable,
				// unlike Unity, which calls OnDisable.
				bool waking = value && !isEnabled;
				isEnabled = value;
				if (waking && gameObject.active)
					Engine.Call(this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool kept;
		bool isActive = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public HingeJoint hingeJoint { get { return GetComponent<HingeJoint>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public bool active
		{
			get { return isActive; }
			set
			{
				if (value == isActive)
					return;
				isActive = value;
				// Deactivating stops the object's coroutines but sends no OnDisable. Unity also
				// calls OnDisable on the object's enabled behaviours.
				if (!value)
					Engine.StopCoroutines(this);
				else
					foreach (Behaviour b in components.OfType<Behaviour>().ToArray())
						if (b.enabled)
							Engine.Call(b, "OnEnable");
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.SetActiveRecursively(state);
		}

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(require.type) == null)
					AddComponent(require.type);
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			Engine.Call(component, "Awake");
			if (isActive && component is Behaviour)
				Engine.Call(component, "OnEnable");
			return component;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }
		public Component[] GetComponents(Type type) { return components.FindAll(type.IsInstanceOfType).ToArray(); }

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= Engine.Call(c, methodName, value);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			// The name is compared whole, so a string with slashes matches only an object named
			// exactly that. Unity instead walks such a string as a path through the hierarchy.
			return Engine.objects.Find(o => o.isActive && o.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.Find(o => o.isActive && o.tag == tag);
		}

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name + "(Clone)");
			copy.components.Clear();
			foreach (Component c in components)
			{
				Component clone = (Component)c.Clone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour b)
					b.started = false;
				if (clone is Transform t)
				{
					t.parentTransform = null;
					t.children = new List<Transform>();
				}
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children)
			{
				Transform t = child.gameObject.Copy().transform;
				t.parentTransform = copy.transform;
				copy.transform.children.Add(t);
			}
			return copy;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Quaternion localRotation = Quaternion.identity;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { if (value.sqrMagnitude > 0) rotation = Quaternion.LookRotation(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 InverseTransformPoint(Vector3 position) { return Quaternion.Inverse(rotation) * (position - this.position); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public void Translate(Vector3 translation, Space relativeTo) { position = position + translation; }
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public sealed class Time
	{
		public static float time { get { return (float)Engine.now; } }
		public static float deltaTime { get; internal set; } = 0.02f;
		/// <summary>
		/// This equals the game clock, which only advances with Step. In Unity it counts real time
		/// since start-up.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }
	}

	public sealed class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			// LoadLevel only queues every object that is not kept for destruction and records the
			// name at once. No scene is built, unlike Unity, which loads the named level.
			foreach (GameObject o in Engine.objects)
				if (!o.kept)
					Object.Destroy(o);
			loadedLevelName = name;
		}

		public static void Quit() { Engine.HasQuit = true; }
	}

	public sealed class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}
