// The engine's stand-in: the scene and its frame loop, time, input, the application, the screen and
// the log. The start and the tests drive it; the scripts see only the engine's own members.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>The scene and the frame loop. Scripts run newest object first.</summary>
	public static class Engine
	{
		/// <summary>One frame of game time at time scale 1; the fixed step is the same.</summary>
		public const float FrameLength = 0.02f;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double resumeAt;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<GameObject, double> destroys = new Dictionary<GameObject, double>();
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int frame;
		static long fixedSteps;

		/// <summary>The objects that are live now.</summary>
		public static IEnumerable<GameObject> Live
		{
			get
			{
				foreach (GameObject g in objects.ToArray())
					if (g.activeInHierarchy)
						yield return g;
			}
		}

		/// <summary>Takes a built object out of the scene, to be copied by Instantiate.</summary>
		public static void Prefab(GameObject prefab)
		{
			objects.Remove(prefab);
			prefab.inScene = false;
			foreach (Transform child in prefab.transform.children)
				Prefab(child.gameObject);
		}

		/// <summary>Empties the scene, as loading a level does.</summary>
		internal static void Clear()
		{
			foreach (GameObject g in objects)
				g.inScene = false;
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			touching.Clear();
			Physics.ignored.Clear();
		}

		/// <summary>Empties the scene and sets time and input back to their start.</summary>
		public static void Reset()
		{
			Clear();
			Time.now = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			frame = 0;
			fixedSteps = 0;
			Input.Clear();
		}

		/// <summary>Runs frames for that many seconds of frame time.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameLength); i > 0; i--)
				Frame();
		}

		public static void Frame()
		{
			frame++;
			Time.deltaTime = FrameLength * Time.timeScale;
			Time.now += Time.deltaTime;
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour s in scripts)
				if (!s.started && Runs(s))
				{
					s.started = true;
					s.Call("Start");
				}
			foreach (MonoBehaviour s in scripts)
				if (s.started && Runs(s))
					s.Call("Update");
			while ((fixedSteps + 1) * (double)FrameLength <= Time.now + 1e-9)
			{
				fixedSteps++;
				foreach (MonoBehaviour s in scripts)
					if (s.started && Runs(s))
						s.Call("FixedUpdate");
			}
			foreach (Routine r in routines.ToArray())
			{
				if (!r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (r.frame < frame && Time.now >= r.resumeAt)
					Step(r);
			}
			Collide();
			foreach (KeyValuePair<GameObject, double> d in new List<KeyValuePair<GameObject, double>>(destroys))
				if (d.Value <= Time.now)
				{
					destroys.Remove(d.Key);
					Prefab(d.Key);
				}
			Input.Clear();
		}

		static bool Runs(MonoBehaviour script)
		{
			return script.enabled && script.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			for (int i = objects.Count - 1; i >= 0; i--)
				foreach (Component c in objects[i].components)
					if (c is MonoBehaviour script)
						scripts.Add(script);
			return scripts;
		}

		internal static List<BoxCollider> Colliders()
		{
			List<BoxCollider> colliders = new List<BoxCollider>();
			foreach (GameObject g in objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is BoxCollider box && box.enabled)
							colliders.Add(box);
			return colliders;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		/// <summary>Runs the coroutine to its next yield: WaitForSeconds counts game time, anything else waits a frame.</summary>
		static void Step(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				more = false;
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.resumeAt = r.body.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
		}

		/// <summary>Colliders whose boxes start to overlap send OnCollisionEnter to the scripts on each side.</summary>
		static void Collide()
		{
			List<BoxCollider> colliders = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					BoxCollider a = colliders[i], b = colliders[j];
					if (!a.Overlaps(b) || Physics.ignored.Contains((a, b)))
						continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)))
					{
						Collided(a, b);
						Collided(b, a);
					}
				}
			touching = now;
		}

		static void Collided(Collider self, Collider other)
		{
			foreach (Component c in self.gameObject.components.ToArray())
				if (c is MonoBehaviour script)
					script.Call("OnCollisionEnter", new Collision { collider = other });
		}
	}

	public static class Time
	{
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	/// <summary>A click or a key lasts one frame.</summary>
	public static class Input
	{
		static bool clicked;
		static KeyCode? released;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && clicked;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return released == key;
		}

		public static void Click(float x, float y)
		{
			mousePosition = new Vector3(x, y);
			clicked = true;
		}

		public static void ReleaseKey(KeyCode key)
		{
			released = key;
		}

		internal static void Clear()
		{
			clicked = false;
			released = null;
		}
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static int loadedLevel;
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void LoadLevel(int index)
		{
			Engine.Clear();
			loadedLevel = index;
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	/// <summary>The log goes to standard output; there is no renderer to draw rays.</summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
