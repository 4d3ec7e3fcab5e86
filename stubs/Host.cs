// Stand-in for the engine's player loop: the host (example/) hands it the build list of scenes and
// runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Later { public MonoBehaviour owner; public int frame; public double due; public Action action; }

		internal static List<GameObject> objects = new List<GameObject>();
		static List<Later> later = new List<Later>();
		static Queue<(int index, bool additive)> loads = new Queue<(int, bool)>();
		static (string name, Action build)[] scenes;
		static double time;
		static int frame;
		internal static int activeScene;
		/// <summary>False once Application.Quit is called.</summary>
		public static bool running;

		/// <summary>Starts from a clean engine state with this build list, and asks for scene 0.</summary>
		public static void Start (params (string name, Action build)[] buildList)
		{
			foreach (GameObject go in objects)
				Object.Destroy(go);
			objects.Clear();
			later.Clear();
			loads.Clear();
			scenes = buildList;
			time = frame = 0;
			Time.timeScale = 1;
			PlayerPrefs.values = null;
			running = true;
			Directory.CreateDirectory(Application.persistentDataPath);
			loads.Enqueue((0, false));
		}

		/// <summary>The active objects of the loaded scenes.</summary>
		public static IEnumerable<GameObject> Shown { get { return objects.Where(go => go && go.active); } }

		/// <summary>
		/// One frame: the pending loads, Start for new behaviours, Update, the due Invokes and
		/// coroutines, then the removal of what was destroyed.
		/// </summary>
		public static void Frame (float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			while (loads.Count > 0)
			{
				var load = loads.Dequeue();
				if (!load.additive)
				{
					foreach (GameObject go in objects.ToArray())
						if (!go.kept)
							Object.Destroy(go);
					activeScene = load.index;
				}
				scenes[load.index].build();
			}
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.live)
				{
					b.started = true;
					b.Call("Start");
				}
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.live)
					b.Call("Update");
			// A little slack, so that frames summing to a wait in floating point still reach it.
			foreach (Later l in later.ToArray())
				if (l.owner && l.frame < frame && time + 1e-4 >= l.due)
				{
					later.Remove(l);
					l.action();
				}
			later.RemoveAll(l => !l.owner);
			objects.RemoveAll(go => go.destroyed);
		}

		static List<MonoBehaviour> Behaviours () { return objects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList(); }

		internal static void Load (string name)
		{
			int index = Array.FindIndex(scenes, s => s.name == name);
			if (index < 0)
				Debug.Log("Scene '" + name + "' is not in the build list");
			else
				Load(index, false);
		}

		internal static void Load (int index, bool additive) { loads.Enqueue((index, additive)); }

		internal static void Schedule (MonoBehaviour owner, float seconds, Action action)
		{
			later.Add(new Later { owner = owner, frame = frame, due = time + seconds, action = action });
		}

		internal static void Step (MonoBehaviour owner, IEnumerator routine)
		{
			bool more = false;
			Safe(() => more = routine.MoveNext());
			if (more)
				Schedule(owner, routine.Current is WaitForSeconds ? ((WaitForSeconds)routine.Current).seconds : 0, () => Step(owner, routine));
		}

		/// <summary>A script's exception is logged and the game goes on, as in the engine.</summary>
		internal static void Safe (Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				e = e is TargetInvocationException ? e.InnerException : e;
				Debug.Log(e.GetType().Name + ": " + e.Message);
			}
		}
	}
}
