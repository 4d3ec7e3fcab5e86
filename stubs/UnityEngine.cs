// Stand-in for the Unity engine, which cannot be had here: only the members that src/ and the start
// call. It renders nothing and simulates no physics; Host (stubs/Host.cs) runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;
		public virtual string name { get { return _name; } set { _name = value; } }
		/// <summary>
		/// Only the conversion to bool treats a destroyed object as gone; unlike Unity, == is not
		/// overloaded, so a destroyed object still compares unequal to null.
		/// </summary>
		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }
		public override string ToString () { return name; }

		public static void Destroy (Object o)
		{
			if (!o)
				return;
			GameObject go = o as GameObject;
			if (go != null)
				foreach (Component c in go.components)
					Destroy(c);
			else if (o is Behaviour && ((Behaviour)o).live)
				((Behaviour)o).Call("OnDisable");
			// Destruction takes effect at once here and OnDestroy is never called; Unity calls
			// OnDestroy and finishes destroying after the current Update loop.
			o.destroyed = true;
		}

		public static void DontDestroyOnLoad (Object o)
		{
			(o as GameObject ?? ((Component)o).gameObject).kept = true;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return Host.Shown.Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			// Only this object's own behaviours get OnEnable or OnDisable; unlike Unity, a child
			// (Transform.parent) stays shown and findable when its parent is hidden.
			active = value;
			foreach (Component c in components.ToArray())
				if (c is Behaviour && ((Behaviour)c).enabled && c)
					c.Call(value ? "OnEnable" : "OnDisable");
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			c.Call("Awake");
			if (active)
				c.Call("OnEnable");
			return c;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T && c)
					return (T)(object)c;
			return default(T);
		}

		public static GameObject Find (string name)
		{
			return Host.Shown.FirstOrDefault(go => go.name == name);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Host.Shown.FirstOrDefault(go => go.tag == tag);
		}

		public static GameObject FindGameObjectWithTag (string tag) { return FindWithTag(tag); }

		/// <summary>Calls the method on every script of this object that has it.</summary>
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && c)
					received |= c.Call(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name + "!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }

		/// <summary>Calls a script's own method by name, as the engine does; false when it has none.</summary>
		internal bool Call (string method, object arg = null)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			Host.Safe(() => m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg }));
			return true;
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool live { get { return this && _enabled && gameObject.active; } }

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
					return;
				_enabled = value;
				if (gameObject.active && this)
					Call(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs to the first yield at once; the rest follows in later frames.</summary>
		public void StartCoroutine (IEnumerator routine) { Host.Step(this, routine); }

		public void Invoke (string methodName, float time) { Host.Schedule(this, time, () => Call(methodName)); }

		public static void print (object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static float Distance (Vector3 a, Vector3 b)
		{
			double dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		/// <summary>The last frame's length in scaled time.</summary>
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Mathf
	{
		public static float Round (float f) { return (float)Math.Round(f); }
		public static int RoundToInt (float f) { return (int)Math.Round(f); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>Saved in a file under Application.persistentDataPath on every change.</summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Ints and floats share this one table of floats, unlike Unity, which keeps int values
		/// apart; GetInt truncates whatever float is stored.
		/// </summary>
		internal static Dictionary<string, float> values;
		static string path { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, float> Values
		{
			get
			{
				if (values == null)
					values = !File.Exists(path) ? new Dictionary<string, float>() : File.ReadAllLines(path)
						.Select(line => line.Split('\t')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture));
				return values;
			}
		}

		static void Set (string key, float value)
		{
			Values[key] = value;
			File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value.ToString("R", CultureInfo.InvariantCulture)));
		}

		public static bool HasKey (string key) { return Values.ContainsKey(key); }
		public static float GetFloat (string key) { float v; Values.TryGetValue(key, out v); return v; }
		public static int GetInt (string key) { return (int)GetFloat(key); }
		public static void SetFloat (string key, float value) { Set(key, value); }
		public static void SetInt (string key, int value) { Set(key, value); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool mute;

		public void PlayOneShot (AudioClip clip)
		{
			if (!mute)
				Debug.Log("Sound " + clip.name);
		}
	}

	public class AudioListener : Behaviour { }

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component { }

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { bool v; bools.TryGetValue(name, out v); return v; }
	}

	public class Sprite : Object { }

	public class Texture2D : Object
	{
		int width, height;
		byte[] pixels;

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 4];
		}

		public byte[] EncodeToPNG ()
		{
			MemoryStream png = new MemoryStream();
			new StbImageWriteSharp.ImageWriter().WritePng(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, png);
			return png.ToArray();
		}
	}

	public static class Application
	{
		/// <summary>A folder under the user's home, as the engine's desktop player has.</summary>
		public static string persistentDataPath
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "Game"); }
		}

		public static void Quit () { Host.running = false; }

		/// <summary>There is no browser or store here: the address is logged.</summary>
		public static void OpenURL (string url) { Debug.Log("OpenURL " + url); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { public Sprite sprite; }
	public class Slider : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene { public int buildIndex; }

	/// <summary>A load takes effect at the start of the next frame.</summary>
	public static class SceneManager
	{
		public static void LoadScene (string sceneName) { Host.Load(sceneName); }
		public static void LoadScene (int sceneBuildIndex) { Host.Load(sceneBuildIndex, false); }
		public static void LoadSceneAsync (string sceneName) { Host.Load(sceneName); }
		public static void LoadSceneAsync (int sceneBuildIndex, LoadSceneMode mode) { Host.Load(sceneBuildIndex, mode == LoadSceneMode.Additive); }
		public static Scene GetActiveScene () { return new Scene { buildIndex = Host.activeScene }; }
	}
}

namespace UnityEngine.Advertisements { }
namespace UnityEngine.Purchasing { }
