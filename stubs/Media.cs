// Stand-in for the Unity engine, not Unity itself: sound, lights, materials, animation, cameras and GUI
// held as plain values, with input and screen state set by the host. Nothing is heard or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		double endsAt;

		public bool isPlaying { get { return Engine.now < endsAt; } }
		/// <summary>
		/// Pitch is ignored here, so isPlaying stays true for exactly clip.length seconds of game
		/// time, and with no clip it ends at once. In Unity, pitch changes how long a clip plays.
		/// </summary>
		public void Play() { endsAt = Engine.now + (clip == null ? 0 : clip.length); }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Material : Object
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material()
		{
		}

		public Material(Material source)
		{
			if (source == null)
				return;
			name = source.name;
			floats = new Dictionary<string, float>(source.floats);
			colors = new Dictionary<string, Color>(source.colors);
		}

		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) { return floats.GetValueOrDefault(propertyName); }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { return colors.GetValueOrDefault(propertyName); }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		Material own;

		// The renderer's own copy, made on the first read, as in Unity.
		public Material material
		{
			get
			{
				if (own == null)
					sharedMaterial = own = new Material(sharedMaterial);
				return own;
			}
		}
	}

	public class Animation : Behaviour
	{
		string playing;

		public void CrossFade(string animation) { playing = animation; }
		/// <summary>
		/// IsPlaying stays true for the last crossfaded name indefinitely. In Unity a clip that
		/// does not loop stops playing at its end.
		/// </summary>
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject tagged = GameObject.FindWithTag("MainCamera");
				return tagged == null ? null : tagged.GetComponent<Camera>();
			}
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public sealed class Input
	{
		static Dictionary<string, bool> held = new Dictionary<string, bool>();
		static Dictionary<string, bool> before = new Dictionary<string, bool>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		public static void SetKey(string name, bool down) { held["key " + name] = down; }
		public static void SetButton(string name, bool down) { held["button " + name] = down; }
		public static void SetMouseButton(int button, bool down) { held["mouse " + button] = down; }
		public static void SetAxis(string name, float value) { axes[name] = value; }

		/// <summary>
		/// GetAxis returns the value the host set, unchanged and with no smoothing, and 0 for an
		/// axis never set. Unity smooths keyboard axes toward their target.
		/// </summary>
		public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
		public static bool GetButton(string buttonName) { return held.GetValueOrDefault("button " + buttonName); }
		public static bool GetButtonUp(string buttonName) { return Released("button " + buttonName); }
		public static bool GetKey(string name) { return held.GetValueOrDefault("key " + name); }
		public static bool GetKey(KeyCode key) { return GetKey((int)key > 256 ? "[" + ((int)key - 256) + "]" : ((char)key).ToString()); }
		public static bool GetKeyDown(string name) { return Pressed("key " + name); }
		public static bool GetMouseButton(int button) { return held.GetValueOrDefault("mouse " + button); }
		public static bool GetMouseButtonDown(int button) { return Pressed("mouse " + button); }

		static bool Pressed(string name) { return held.GetValueOrDefault(name) && !before.GetValueOrDefault(name); }
		static bool Released(string name) { return !held.GetValueOrDefault(name) && before.GetValueOrDefault(name); }
		internal static void Roll() { before = new Dictionary<string, bool>(held); }

		internal static void Clear()
		{
			held.Clear();
			before.Clear();
			axes.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public sealed class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static bool fullScreen;
		public static bool lockCursor;
	}

	public class GUI
	{
		// What the last OnGUI pass drew, one string each.
		public static List<string> drawn = new List<string>();
		public static Color color = new Color(1, 1, 1, 1);

		public static void Label(Rect position, string text) { drawn.Add("Label: " + text); }
		public static void DrawTexture(Rect position, Texture image) { drawn.Add("Texture: " + image.name); }

		// True in the frame the left button goes down over it; GUI coordinates count y from the top.
		public static bool Button(Rect position, string text)
		{
			drawn.Add("Button: " + text);
			return Input.GetMouseButtonDown(0) && position.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		}
	}

	public sealed class Gizmos
	{
		public static Color color;
		public static void DrawCube(Vector3 center, Vector3 size) { }
	}

	public sealed class StaticBatchingUtility
	{
		public static void Combine(GameObject staticBatchRoot) { Debug.Log("Static batching " + staticBatchRoot.name); }
	}
}
