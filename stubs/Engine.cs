// Stand-in for the Unity engine's player loop; not a Unity API, but what the host calls: the
// scenes' builders (the build settings), scene loading, frames of a fixed 1/60 s, the engine's
// messages sent by name, and the gizmo pass. It renders nothing: each effect that would be seen or
// heard is one line on standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 1f / 60f;
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject> ();
		internal static AsyncOperation loading;
		internal static List<(MonoBehaviour target, string method, float left)> invokes = new List<(MonoBehaviour, string, float)> ();
		static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		internal static void Log (string line) => Console.WriteLine (line);

		/// <summary>Starts the player afresh on a scene: all else goes, kept objects too.</summary>
		public static void Start (int scene)
		{
			kept.Clear ();
			Time.timeScale = 1;
			Screen.width = 1920;
			Screen.height = 1080;
			LoadScene (scene);
		}

		/// <summary>Unloads all but the kept objects, builds the scene, then Awake and OnEnable.</summary>
		internal static void LoadScene (int index)
		{
			var gone = objects.Where (o => !kept.Contains (Root (o))).ToList ();
			foreach (var o in gone.Where (o => o.transform.parent == null && o.activeSelf))
				Activate (o, false);
			objects.RemoveAll (gone.Contains);
			coroutines.RemoveAll (c => gone.Contains (c.owner.gameObject));
			invokes.RemoveAll (i => gone.Contains (i.target.gameObject));
			touching.Clear ();
			loading = null;
			Scenes [index] ();
			Log ("[scene] " + index + " activated");
			Wake ();
		}

		static GameObject Root (GameObject o) => o.transform.parent == null ? o : Root (o.transform.parent.gameObject);

		internal static List<T> Active<T> () => objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToList ();

		static void Wake ()
		{
			foreach (var b in Active<MonoBehaviour> ().Where (b => !b.awoken))
				Enable (b);
		}

		/// <summary>One frame: Awake and OnEnable for new objects, Start before a behaviour's first
		/// Update, Update, triggers, Invoke, coroutines at the end, then a scene allowed to activate.</summary>
		public static void Frame ()
		{
			Wake ();
			foreach (var b in Active<MonoBehaviour> ())
				if (!b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					Send (b, "Start");
				}
			foreach (var b in Active<MonoBehaviour> ())
				if (b.started && b.gameObject.activeInHierarchy)
					Send (b, "Update");
			Touch ();
			var due = invokes;
			invokes = new List<(MonoBehaviour, string, float)> ();
			foreach (var (target, method, left) in due)
				if (left - Time.deltaTime > 0.0001f)
					invokes.Add ((target, method, left - Time.deltaTime));
				else
					Send (target, method);
			var paused = coroutines;
			coroutines = new List<(MonoBehaviour, IEnumerator)> ();
			foreach (var (owner, routine) in paused)
				Resume (owner, routine);
			if (loading != null && loading.allowSceneActivation)
				LoadScene (loading.scene);
		}

		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / Step); i > 0; i--)
				Frame ();
		}

		/// <summary>The editor's gizmo pass over the active objects.</summary>
		public static void DrawGizmos ()
		{
			foreach (var b in Active<MonoBehaviour> ())
				Send (b, "OnDrawGizmos");
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			Call (owner, () => {
				if (routine.MoveNext ())
					coroutines.Add ((owner, routine));
			});
		}

		/// <summary>OnEnable or OnDisable to the behaviours that SetActive turns on or off, Awake
		/// before a behaviour's first OnEnable.</summary>
		internal static void Activate (GameObject o, bool on)
		{
			foreach (var b in o.components.OfType<MonoBehaviour> ().ToList ())
				if (on)
					Enable (b);
				else if (b.awoken)
					Send (b, "OnDisable");
			foreach (var child in o.transform.children.ToList ())
				if (child.gameObject.activeSelf)
					Activate (child.gameObject, on);
		}

		static void Enable (MonoBehaviour b)
		{
			if (!b.awoken) {
				b.awoken = true;
				Send (b, "Awake");
			}
			Send (b, "OnEnable");
		}

		/// <summary>OnTriggerEnter2D to both sides of each pair of boxes that starts to overlap.</summary>
		static void Touch ()
		{
			var boxes = Active<Collider2D> ();
			var now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					Collider2D a = boxes [i], b = boxes [j];
					Vector3 d = a.transform.position - b.transform.position;
					if (Math.Abs (d.x) * 2 < a.size.x + b.size.x && Math.Abs (d.y) * 2 < a.size.y + b.size.y && now.Add ((a, b)) && !touching.Contains ((a, b))) {
						Hit (a, b);
						Hit (b, a);
					}
				}
			touching = now;
		}

		static void Hit (Collider2D self, Collider2D other)
		{
			foreach (var s in self.gameObject.components.OfType<MonoBehaviour> ().ToList ())
				Send (s, "OnTriggerEnter2D", other);
		}

		static void Send (MonoBehaviour b, string name, params object[] args)
		{
			var m = b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				Call (b, () => m.Invoke (b, args));
		}

		/// <summary>An exception from a script is logged as the engine logs it, and the loop goes on.</summary>
		static void Call (MonoBehaviour b, Action action)
		{
			try {
				action ();
			} catch (Exception e) {
				if (e is TargetInvocationException && e.InnerException != null)
					e = e.InnerException;
				Log ("[error] " + e.GetType ().Name + ": " + e.Message + " (in " + b.GetType ().Name + ")");
			}
		}
	}
}
