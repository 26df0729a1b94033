// Stand-in for the Unity engine (UnityEngine): a plain replacement, written from what the game's
// scripts call, so that they build and run without the engine. No rendering, no sound output, no
// physics beyond trigger boxes and ray hits. Engine.cs beside it runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, position, rotation);
		}

		/// <summary>
		/// Destroying anything but a GameObject does nothing in this stub, and a GameObject goes at
		/// once with its children. Unity also destroys components and assets, and it delays the
		/// destruction until after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool destroyed;
		public bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour script) Engine.scripts.Add(script);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		// Active itself and under active parents, and not destroyed.
		internal bool live
		{
			get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.live); }
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIElement guiElement { get { return GetComponent<GUIElement>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public GUIText guiText { get { return gameObject.GetComponent<GUIText>(); } }

		// A copy for a clone; components holding collections copy those too.
		internal virtual Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			// Returns nothing, unlike Unity's StartCoroutine, which returns a Coroutine.
			Engine.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// Setting a parent keeps the world position; the child then follows the parent.
		public Transform parent
		{
			get { return parentTransform; }
			set { var at = position; parentTransform = value; position = at; }
		}

		public Vector3 position
		{
			// The world position here is the parent's position plus the local one, with the
			// parent's rotation and scale ignored. Unity transforms the local position by both.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// The local rotation in degrees about x, y and z, as Quaternion.Euler takes them.
		public Vector3 localEulerAngles
		{
			get
			{
				var q = localRotation;
				var degrees = 180 / MathF.PI;
				return new Vector3(
					MathF.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1)) * degrees,
					MathF.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y)) * degrees,
					MathF.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z)) * degrees);
			}
		}

		// Moves along the object's own axes.
		public void Translate(Vector3 translation)
		{
			position = position + localRotation * translation;
		}
	}

	// A trigger box of the given size, centred on its object.
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 Lerp(Vector3 from, Vector3 to, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return from + (to - from) * t;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }

		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Degrees about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			return Multiply(Multiply(About(y, 0, 1, 0), About(x, 1, 0, 0)), About(z, 0, 0, 1));
		}

		static Quaternion About(float degrees, float ax, float ay, float az)
		{
			var half = degrees * MathF.PI / 360;
			var s = MathF.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(half));
		}

		static Quaternion Multiply(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = Multiply(Multiply(q, new Quaternion(v.x, v.y, v.z, 0)), new Quaternion(-q.x, -q.y, -q.z, q.w));
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Rect
	{
		public float width, height;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		// The touches of this frame, fed in by the host.
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }
	}

	// Always along +z.
	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				// Gives the first enabled camera on a live object, in the order the objects were
				// made. Unity's Camera.main gives the first enabled camera tagged MainCamera.
				foreach (var go in Engine.objects)
				{
					var camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled && go.live) return camera;
				}
				return null;
			}
		}

		// One world unit a pixel, looking along +z.
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = new Vector3(position.x, position.y, 0) };
		}
	}

	public static class Physics
	{
		// The nearest enabled box on a live object that covers the ray's point, along +z.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			var nearest = float.MaxValue;
			foreach (var box in Engine.Boxes())
			{
				Vector3 at = box.transform.position, size = box.size;
				var near = at.z - size.z / 2;
				if (Math.Abs(ray.origin.x - at.x) <= size.x / 2 && Math.Abs(ray.origin.y - at.y) <= size.y / 2
					&& at.z + size.z / 2 >= ray.origin.z && near < nearest)
				{
					nearest = near;
					hitInfo.transform = box.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying;
		// Every clip it was asked to play, in order.
		public List<AudioClip> played = new List<AudioClip>();

		/// <summary>
		/// Nothing is heard, and isPlaying stays true once set. In Unity it turns false when the
		/// clip finishes.
		/// </summary>
		public void Play() { isPlaying = true; played.Add(clip); }

		public void PlayOneShot(AudioClip clip) { played.Add(clip); }

		internal override Component Copy()
		{
			var copy = (AudioSource)base.Copy();
			copy.played = new List<AudioClip>(played);
			return copy;
		}
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	// Remembers the clip playing and those queued behind it; clips never end by themselves.
	public class Animation : Behaviour
	{
		public string playing;
		public List<string> queued = new List<string>();
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public void Play(string animation) { playing = animation; queued.Clear(); }

		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		public void PlayQueued(string animation)
		{
			if (playing == null) playing = animation;
			else queued.Add(animation);
		}

		public void CrossFadeQueued(string animation, float fadeLength) { PlayQueued(animation); }

		public void Stop() { playing = null; queued.Clear(); }

		public bool IsPlaying(string animation) { return playing == animation; }

		internal override Component Copy()
		{
			var copy = (Animation)base.Copy();
			copy.queued = new List<string>(queued);
			copy.states = new Dictionary<string, AnimationState>();
			foreach (var state in states) copy.states[state.Key] = new AnimationState { speed = state.Value.speed };
			return copy;
		}
	}

	public class GUIElement : Behaviour
	{
	}

	public class GUIText : GUIElement
	{
		public string text;
		public int fontSize;
	}

	public class GUITexture : GUIElement
	{
		public Rect pixelInset;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public static class Screen
	{
		// Set by the host.
		public static int height = 768;
	}

	// Kept in memory while the program runs.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			return ints.TryGetValue(key, out var value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Application
	{
		// The level asked for, left for the host to load.
		public static string levelToLoad;

		public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL: " + url); }

		public static void LoadLevel(string name)
		{
			Console.WriteLine("Application.LoadLevel: " + name);
			levelToLoad = name;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("Debug.Log: " + message); }
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		public static int Range(int min, int max) { return source.Next(min, max); }
	}

	// The Android side that the engine's player would reach: it only says what it was asked.
	public class AndroidJavaObject
	{
		readonly string what;

		public AndroidJavaObject(string what) { this.what = what; }

		public void Call(string methodName) { Console.WriteLine("Android: " + what + "." + methodName + "()"); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaClass(string className) : base(className) { this.className = className; }

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(className + "." + fieldName);
		}
	}
}
