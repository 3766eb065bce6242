// A plain stand-in for the Unity engine's player loop and its static services (Input, Time,
// Random, Mathf, Screen, Application): only what the scripts under src/ call, plus Engine, the
// frame step that the start program and the tests drive.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The live objects in the order they were made; prefabs and destroyed objects are not here.</summary>
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<GameObject> pendingDestroys = new List<GameObject>();
		static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		/// <summary>The names of the clips played since the last call of TakeSounds.</summary>
		internal static readonly List<string> sounds = new List<string>();
		public static int frameCount { get; private set; }
		public static bool quitRequested { get; internal set; }

		/// <summary>Forgets every object and record, for a new scene.</summary>
		public static void Reset()
		{
			objects.Clear();
			pendingDestroys.Clear();
			touching.Clear();
			sounds.Clear();
			Input.held.Clear();
			Input.down.Clear();
			frameCount = 0;
			quitRequested = false;
		}

		/// <summary>Takes an object and its children out of the scene, as an asset to be cloned.</summary>
		public static GameObject MakePrefab(GameObject root)
		{
			foreach (GameObject o in Hierarchy(root)) objects.Remove(o);
			return root;
		}

		public static List<string> TakeSounds()
		{
			List<string> taken = sounds.ToList();
			sounds.Clear();
			return taken;
		}

		/// <summary>
		/// One frame with the given keys held: Start, the trigger messages, Update, animation events,
		/// then the destroys asked for during the frame.
		/// </summary>
		public static void Step(IEnumerable<KeyCode> held)
		{
			Input.down = new HashSet<KeyCode>(held.Where(k => !Input.held.Contains(k)));
			Input.held = new HashSet<KeyCode>(held);

			foreach (Behaviour b in Behaviours().Where(b => IsRunning(b, started: false)))
			{
				b.started = true;
				Call(b, "Start");
			}
			SendTriggers();
			foreach (Behaviour b in Behaviours().Where(b => IsRunning(b, started: true))) Call(b, "Update");
			foreach (Animator animator in Behaviours().OfType<Animator>().Where(a => IsRunning(a, started: true)))
			{
				float before = animator.time;
				animator.time += Time.deltaTime;
				if (animator.eventFunction != null && before < animator.eventTime && animator.time >= animator.eventTime)
					Send(animator.gameObject, animator.eventFunction);
			}
			foreach (GameObject o in pendingDestroys.SelectMany(Hierarchy).ToList()) objects.Remove(o);
			pendingDestroys.Clear();
			frameCount++;
		}

		internal static void Destroy(GameObject o)
		{
			if (o != null) pendingDestroys.Add(o);
		}

		/// <summary>Copies an object, its children and its components with their field values into the scene.</summary>
		internal static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject clone = new GameObject(original.name) { tag = original.tag };
			clone.SetActive(original.activeSelf);
			clone.transform.parent = parent;
			clone.transform.localPosition = original.transform.localPosition;
			clone.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components.Skip(1)) clone.components.Add(c.CloneOnto(clone));
			foreach (Transform child in original.transform.children) Clone(child.gameObject, clone.transform);
			return clone;
		}

		static IEnumerable<GameObject> Hierarchy(GameObject root)
		{
			return new[] { root }.Concat(root.transform.children.SelectMany(c => Hierarchy(c.gameObject)));
		}

		/// <summary>The behaviours of the scene at the moment of the call; objects made later wait for the next frame.</summary>
		static List<Behaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<Behaviour>()).ToList();

		/// <summary>Enabled, on an active object, and started or not; checked again just before each call.</summary>
		static bool IsRunning(Behaviour b, bool started) => b.enabled && b.started == started && b.gameObject.activeInHierarchy;

		/// <summary>
		/// Each pair of enabled boxes on active objects that overlap: OnTriggerEnter2D on the first
		/// frame, OnTriggerStay2D on every frame, to the scripts of both objects.
		/// </summary>
		static void SendTriggers()
		{
			List<BoxCollider2D> boxes = objects.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(b => b.enabled).ToList();
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].gameObject != boxes[j].gameObject && Overlap(boxes[i], boxes[j]))
						now.Add((boxes[i], boxes[j]));
			foreach ((BoxCollider2D a, BoxCollider2D b) in now)
			{
				if (!touching.Contains((a, b)))
				{
					Send(a.gameObject, "OnTriggerEnter2D", b);
					Send(b.gameObject, "OnTriggerEnter2D", a);
				}
				Send(a.gameObject, "OnTriggerStay2D", b);
				Send(b.gameObject, "OnTriggerStay2D", a);
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static bool Overlap(BoxCollider2D a, BoxCollider2D b)
		{
			Vector3 pa = a.transform.position + a.offset, pb = b.transform.position + b.offset;
			return Math.Abs(pa.x - pb.x) < (a.size.x + b.size.x) / 2 && Math.Abs(pa.y - pb.y) < (a.size.y + b.size.y) / 2;
		}

		static void Send(GameObject target, string method, params object[] args)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList()) Call(script, method, args);
		}

		static void Call(Behaviour target, string method, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				m?.Invoke(target, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				// Like Unity, an exception in a script is logged and the frame goes on.
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}

	public enum KeyCode { Space, F1, Return, KeypadEnter, Escape, A, D, W, S, LeftArrow, RightArrow, UpArrow, DownArrow }

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public static class Time
	{
		public const float deltaTime = 1f / 60f;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>From min up to max, max excluded.</summary>
		public static int Range(int min, int max) => random.Next(min, max);

		/// <summary>From min to max, both included.</summary>
		public static float Range(float min, float max) => min + (float)(random.Next(int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min);
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) => (int)Math.Round(f);
		public static float Sin(float f) => (float)Math.Sin(f);
	}

	public static class Screen
	{
		public const int height = 1080;
	}

	public static class Application
	{
		public static void Quit() { Engine.quitRequested = true; }
	}
}
