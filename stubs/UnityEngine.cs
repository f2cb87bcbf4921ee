// Stand-in for the Unity engine, which is not rebuilt here: only the members the game's scripts call,
// plus Engine, with which the start loads a scene, runs a frame, presses a key and finds an object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		public static implicit operator bool(Object o) => o != null && !o.destroyed;
		public static void Destroy(Object obj, float t) => Engine.Later(t, 0, () => { obj.destroyed = true; Engine.objects.Remove(obj as GameObject); });
		/// <summary>
		/// This stub also returns components of inactive objects, unlike Unity, which skips them.
		/// </summary>
		public static T FindObjectOfType<T>() => Engine.objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Later(time, repeatRate, () => Engine.Call(this, methodName));
		public static void print(object message) => Console.WriteLine(message);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public void SetActive(bool value)
		{
			if (destroyed)
				throw new InvalidOperationException("MissingReferenceException: " + name + " has been destroyed");
			activeSelf = value;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
		/// <summary>
		/// Unity rotates through a quaternion and reports eulerAngles within 0 to 360; this stub
		/// adds axis × angle to each Euler angle without wrapping.
		/// </summary>
		public void Rotate(Vector3 axis, float angle) => eulerAngles = new Vector3(eulerAngles.x + axis.x * angle, eulerAngles.y + axis.y * angle, eulerAngles.z + axis.z * angle);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public class Collider : Component { }

	public class AudioSource : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
	}

	public static class AudioListener { public static float volume = 1; }

	public static class Time { public static float timeScale = 1, deltaTime; }

	public static class Mathf { public static int Max(int a, int b) => Math.Max(a, b); }

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
		public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && last.Contains(key);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which keeps them on disk.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static void LoadLevel(int index) => Engine.pending = index;
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
		/// <summary>
		/// Unity's Quit ends the player; this stub prints a line and sets Engine.quit, which stops
		/// Program.Main's loop.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	// Not Unity's: what the start uses to play the engine's part.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<int> Build;
		public static bool quit;
		internal static int? pending;
		static double now;
		static List<(double due, float repeat, Action act)> timers = new List<(double, float, Action)>();

		public static void Load(int scene)
		{
			objects.Clear();
			timers.Clear();
			pending = null;
			Application.loadedLevel = scene;
			Console.WriteLine("scene " + scene);
			Build(scene);
			StartScripts();
		}

		public static GameObject Find(string name) => objects.Find(o => o.name == name);

		public static void Key(KeyCode key, bool down)
		{
			if (down) Input.held.Add(key); else Input.held.Remove(key);
		}

		public static void Call(object target, string method, params object[] args) =>
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);

		public static void Send(GameObject gameObject, string method, params object[] args)
		{
			foreach (var component in gameObject.components.ToList())
				Call(component, method, args);
		}

		// Start runs once, before the first Update of an active object and before any input reaches a new scene.
		static List<MonoBehaviour> StartScripts()
		{
			var scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var script in scripts.Where(s => !s.started))
			{
				script.started = true;
				Call(script, "Start");
			}
			return scripts;
		}

		internal static void Later(float time, float repeat, Action act) => timers.Add((now + time, repeat, act));

		public static void Frame()
		{
			Time.deltaTime = Time.timeScale / 60;
			now += Time.deltaTime;
			foreach (var script in StartScripts().Where(s => s.gameObject.activeSelf))
				Call(script, "Update");
			foreach (var timer in timers.Where(t => t.due <= now).ToList())
			{
				timers.Remove(timer);
				if (timer.repeat > 0)
					timers.Add((timer.due + timer.repeat, timer.repeat, timer.act));
				timer.act();
			}
			Input.last = new HashSet<KeyCode>(Input.held);
			if (pending is int scene)
				Load(scene);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text = ""; }

	public class Image : Component
	{
		float fill;
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Application.LoadLevel(sceneBuildIndex);
	}
}

namespace UnityEngine.Advertisements
{
	// Imported by four scripts that use nothing in it; a namespace needs one type to be imported.
	static class Advertisement { }
}
