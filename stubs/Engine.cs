// Stand-in for the Unity engine's player loop: what the engine itself does to run the scripts,
// stepped by the host. Not the engine: no rendering, no sound, no physics beyond trigger boxes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int frameCount;

		// The objects of the scene that are not destroyed, in the order they were made.
		public static IEnumerable<GameObject> Objects { get { return objects; } }

		// Empties the scene, as loading another level does.
		public static void Clear()
		{
			objects.Clear();
			scripts.Clear();
			started.Clear();
			routines.Clear();
			touching.Clear();
		}

		// One frame of the given length: Awake, Main and Start once for each new script, Update,
		// then the coroutines, then the trigger contacts.
		public static void Frame(float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			foreach (var script in scripts.ToArray())
			{
				if (!Runs(script) || !started.Add(script)) continue;
				Call(script, "Awake");
				Call(script, "Main");
				Call(script, "Start");
			}
			foreach (var script in scripts.ToArray())
			{
				if (Runs(script)) Call(script, "Update");
			}
			foreach (var routine in routines.ToArray())
			{
				if (routine.owner.gameObject.destroyed)
				{
					routines.Remove(routine);
					continue;
				}
				if (routine.frame == frameCount) continue;
				routine.wait -= Time.deltaTime;
				if (routine.wait <= 0 && !Step(routine)) routines.Remove(routine);
			}
			Contacts();
		}

		static bool Runs(MonoBehaviour script)
		{
			return script.enabled && script.gameObject.live;
		}

		// Calls a script's method by name, if it has one; one that returns IEnumerator runs as a
		// coroutine.
		static void Call(MonoBehaviour script, string method, params object[] args)
		{
			var found = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
				null, args.Select(a => a.GetType()).ToArray(), null);
			if (found == null) return;
			try
			{
				if (found.Invoke(script, args) is IEnumerator routine) StartCoroutine(script, routine);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		// Runs to the first yield at once; resumes after Update on later frames.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body, frame = frameCount };
			if (Step(routine)) routines.Add(routine);
		}

		static bool Step(Routine routine)
		{
			if (!routine.body.MoveNext()) return false;
			var wait = routine.body.Current as WaitForSeconds;
			routine.wait = wait == null ? 0 : wait.seconds;
			return true;
		}

		// The enabled trigger boxes on live objects.
		internal static List<Collider> Boxes()
		{
			var boxes = new List<Collider>();
			foreach (var go in objects)
			{
				var box = go.GetComponent<Collider>();
				if (box != null && box.enabled && go.live) boxes.Add(box);
			}
			return boxes;
		}

		static void Contacts()
		{
			var boxes = Boxes();
			var live = new HashSet<Collider>(boxes);
			touching.RemoveWhere(pair => !live.Contains(pair.Item1) || !live.Contains(pair.Item2));
			for (var i = 0; i < boxes.Count; i++)
			{
				for (var j = i + 1; j < boxes.Count; j++)
				{
					Collider a = boxes[i], b = boxes[j];
					if (!a.enabled || !b.enabled) continue;
					var overlap = Overlap(a, b);
					if (overlap == touching.Contains((a, b))) continue;
					var message = overlap ? "OnTriggerEnter" : "OnTriggerExit";
					if (overlap) touching.Add((a, b));
					else touching.Remove((a, b));
					Send(a.gameObject, message, b);
					Send(b.gameObject, message, a);
				}
			}
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 pa = a.transform.position, pb = b.transform.position;
			return Math.Abs(pa.x - pb.x) < (a.size.x + b.size.x) / 2
				&& Math.Abs(pa.y - pb.y) < (a.size.y + b.size.y) / 2
				&& Math.Abs(pa.z - pb.z) < (a.size.z + b.size.z) / 2;
		}

		static void Send(GameObject go, string message, Collider other)
		{
			foreach (var script in go.components.OfType<MonoBehaviour>().ToArray()) Call(script, message, other);
		}

		// The object and every object under it, in the order they were made.
		static List<GameObject> Tree(GameObject root)
		{
			return objects.Where(go => Under(go, root)).ToList();
		}

		static bool Under(GameObject go, GameObject root)
		{
			for (var t = go.transform; t != null; t = t.parent)
			{
				if (t.gameObject == root) return true;
			}
			return false;
		}

		// Copies the object with its children and components, keeping their active state; fields that
		// pointed into the original point into the copy.
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			var root = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			foreach (var source in Tree(root))
			{
				var copy = new GameObject(source == root ? source.name + "(Clone)" : source.name) { active = source.active };
				copy.components.Clear();
				map[source] = copy;
				foreach (var component in source.components)
				{
					var twin = component.Copy();
					twin.gameObject = copy;
					copy.components.Add(twin);
					if (twin is MonoBehaviour script) scripts.Add(script);
					map[component] = twin;
				}
			}
			foreach (var twin in map.Values.OfType<Component>())
			{
				for (var type = twin.GetType(); type != typeof(Object); type = type.BaseType)
				{
					foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					{
						var value = field.GetValue(twin);
						if (value != null && map.TryGetValue(value, out var pointed)) field.SetValue(twin, pointed);
					}
				}
			}
			var transform = ((GameObject)map[root]).transform;
			transform.parent = null;
			transform.position = position;
			transform.localRotation = rotation;
			return (Object)map[original];
		}

		internal static void Destroy(Object obj)
		{
			if (!(obj is GameObject root)) return;
			foreach (var go in Tree(root))
			{
				go.destroyed = true;
				objects.Remove(go);
			}
			scripts.RemoveAll(script => script.gameObject.destroyed);
		}
	}
}
