// A plain stand-in for the Unity engine, which no machine or registry here has: only the members
// that src/, example/ and tests call, so that the game's scripts compile and run without it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Copies the original's components onto a new object in the running scene.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in original.components)
				if (!(component is Transform))
					copy.components.Add(component.CloneFor(copy));
			return copy;
		}

		public static void Destroy(GameObject gameObject)
		{
			// Takes effect at once and leaves the reference non-null, unlike Unity, which destroys
			// after the current Update loop and makes a destroyed object compare equal to null.
			gameObject.SetActive(false);
			Engine.objects.Remove(gameObject);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.Find(component => component is T) as T;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component CloneFor(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	// No parents here, so the local position is the position.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localPosition { get { return position; } set { position = value; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			coroutine.MoveNext();
			if (!coroutine.done)
				Engine.coroutines.Add(coroutine);
			return coroutine;
		}

		// Awake, Start and Update are found by name, public or not, as the engine does.
		internal void SendMessage(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Coroutine
	{
		MonoBehaviour owner;
		IEnumerator routine;
		object waitFor;
		float resumeTime;
		int yieldFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		// null waits a frame, WaitForSeconds game time, a Coroutine its end.
		internal bool Ready()
		{
			if (!owner.gameObject.activeSelf)
				done = true;
			if (done || Engine.frameCount <= yieldFrame)
				return false;
			if (waitFor is WaitForSeconds)
				return Time.timeSinceLevelLoad >= resumeTime;
			return !(waitFor is Coroutine) || ((Coroutine)waitFor).done;
		}

		internal void MoveNext()
		{
			done = !routine.MoveNext();
			waitFor = done ? null : routine.Current;
			yieldFrame = Engine.frameCount;
			if (waitFor is WaitForSeconds)
				resumeTime = Time.timeSinceLevelLoad + ((WaitForSeconds)waitFor).seconds;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material current;
		bool ownCopy;

		public Material sharedMaterial
		{
			get { return current; }
			set { current = value; ownCopy = false; }
		}

		// The first read after an assignment gives this renderer its own copy of the material.
		public Material material
		{
			get
			{
				if (!ownCopy)
				{
					current = new Material(current);
					ownCopy = true;
				}
				return current;
			}
			set { sharedMaterial = value; }
		}

		internal override Component CloneFor(GameObject owner)
		{
			Renderer copy = (Renderer)base.CloneFor(owner);
			copy.ownCopy = false;
			return copy;
		}
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Texture2D mainTexture;
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name + " (Instance)";
			color = source.color;
			mainTexture = source.mainTexture;
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		public void SetTextureOffset(string property, Vector2 offset)
		{
			offsets[property] = offset;
		}

		public Vector2 GetTextureOffset(string property)
		{
			Vector2 offset;
			offsets.TryGetValue(property, out offset);
			return offset;
		}
	}

	public class Texture2D : Object
	{
	}

	public class AudioClip : Object
	{
	}

	// There is no sound device: a clip ends as it starts, and Play only records it for the host.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public AudioClip played;
		/// <summary>
		/// Always false here, unlike Unity, where it is true while a clip plays.
		/// </summary>
		public bool isPlaying { get { return false; } }

		public void Play()
		{
			played = clip;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class BoxCollider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	// Looks straight down, so the screen point (x, y) is the board point x, z.
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				// Takes the first active object with any Camera, unlike Unity, which needs an
				// enabled camera tagged MainCamera.
				foreach (GameObject gameObject in Engine.objects)
					if (gameObject.activeSelf && gameObject.GetComponent<Camera>() != null)
						return gameObject.GetComponent<Camera>();
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, transform.position.y, position.y));
		}
	}

	// Points straight down.
	public struct Ray
	{
		public Vector3 origin;

		public Ray(Vector3 origin)
		{
			this.origin = origin;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		// A straight-down ray hits the highest box collider around its x and z.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			foreach (GameObject gameObject in Engine.objects)
			{
				BoxCollider box = gameObject.GetComponent<BoxCollider>();
				Vector3 position = gameObject.transform.position;
				if (box != null && gameObject.activeSelf
					&& Math.Abs(ray.origin.x - position.x) <= box.size.x / 2 && Math.Abs(ray.origin.z - position.z) <= box.size.z / 2
					&& (hit.transform == null || position.y > hit.transform.position.y))
					hit.transform = gameObject.transform;
			}
			return hit.transform != null;
		}
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// The host sets a tap for one frame: a touch that begins there and the mouse button released there.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		internal static bool mouseUp;

		public static bool GetMouseButtonUp(int button)
		{
			// Only button 0 ever reports a release here, unlike Unity, which also reports buttons
			// 1 and 2.
			return button == 0 && mouseUp;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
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

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString()
		{
			return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(Vector3 euler)
		{
			return new Quaternion { eulerAngles = euler };
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		// Both clamp t to 0..1, so t = 1 gives exactly to.
		public static float Lerp(float from, float to, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return to * t + from * (1 - t);
		}

		public static float SmoothStep(float from, float to, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return Lerp(from, to, t * t * (3 - 2 * t));
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}

		// The maximum is excluded.
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			// max itself is never returned here, unlike Unity's float Range, which includes it.
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		/// <summary>
		/// A fixed 1/60 s, unlike Unity, which measures each frame.
		/// </summary>
		public static float deltaTime = 1f / 60;
		public static float timeSinceLevelLoad;
	}

	// Kept in memory; a key never set reads 0 or "".
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		static Dictionary<string, string> strings = new Dictionary<string, string>();

		public static int GetInt(string key)
		{
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static string GetString(string key)
		{
			string value;
			return strings.TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			strings[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
			strings.Clear();
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static int targetFrameRate;
	}
}
