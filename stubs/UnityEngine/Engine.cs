// Stand-in for the Unity engine: the host's frame loop on simulated time (Engine), coroutine
// waits, scene loading, PlayerPrefs kept in memory, Random and Mathf.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>
	/// The host side: what the Unity player does around the scripts. Not Unity API.
	/// </summary>
	public static class Engine
	{
		const float FrameTime = 0.02f;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public long resumeFrame;
			public double resumeTime;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> coroutines = new List<Routine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static string sceneToLoad;
		internal static long frame;
		internal static double time;

		/// <summary>
		/// What loading a scene does for one object: T on a new object, its inspector values set,
		/// its empty engine-typed public fields given fresh objects, then the object made active.
		/// </summary>
		public static T Spawn<T>(Action<T> inspector = null) where T : Component
		{
			GameObject go = new GameObject(typeof(T).Name);
			go.SetActive(false);
			T script = go.AddComponent<T>();
			if (inspector != null) inspector(script);
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(script) != null || f.FieldType.Assembly != typeof(Engine).Assembly) continue;
				if (f.FieldType == typeof(GameObject)) f.SetValue(script, new GameObject(f.Name));
				else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(script, new GameObject(f.Name).AddComponent(f.FieldType));
			}
			go.SetActive(true);
			return script;
		}

		/// <summary>
		/// One frame: Start, Update, the coroutines that are due, then the end of the frame.
		/// </summary>
		public static void Frame()
		{
			frame++;
			time = frame * (double)FrameTime;
			foreach (MonoBehaviour b in Running())
			{
				if (!b.started)
				{
					b.started = true;
					b.Call("Start");
				}
			}
			foreach (MonoBehaviour b in Running())
			{
				if (b.started) b.Call("Update");
			}
			foreach (Routine r in coroutines.ToArray())
			{
				if (!coroutines.Contains(r) || frame < r.resumeFrame || time + 1e-6 < r.resumeTime) continue;
				if (!Step(r)) coroutines.Remove(r);
			}
			foreach (Object o in destroyQueue.ToArray()) Remove(o);
			destroyQueue.Clear();
			if (sceneToLoad != null)
			{
				foreach (GameObject go in objects.ToArray()) Remove(go);
				Application.loadedLevelName = sceneToLoad;
				sceneToLoad = null;
			}
		}

		public static void Run(float seconds)
		{
			double end = time + seconds;
			while (time + 1e-6 < end) Frame();
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Remove(go);
			destroyQueue.Clear();
			sceneToLoad = null;
			frame = 0;
			time = 0;
			Application.loadedLevelName = null;
			PlayerPrefs.DeleteAll();
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
			{
				if (!go.activeSelf) continue;
				foreach (Component c in go.components)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.enabled) list.Add(b);
				}
			}
			return list;
		}

		static void Remove(Object o)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			GameObject go = o as GameObject;
			Component c = o as Component;
			if (go != null)
			{
				objects.Remove(go);
				foreach (Component part in go.components) part.destroyed = true;
				coroutines.RemoveAll(r => r.owner.gameObjectValue == go);
			}
			else if (c != null)
			{
				c.gameObjectValue.components.Remove(c);
				coroutines.RemoveAll(r => r.owner == c);
			}
		}

		/// <summary>
		/// Runs a coroutine to its next yield; false when it has ended.
		/// </summary>
		internal static bool Step(Routine r)
		{
			if (!r.body.MoveNext()) return false;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeFrame = frame + 1;
			r.resumeTime = wait != null ? time + wait.seconds : 0;
			return true;
		}

		internal static void Invoke(MethodInfo method, object target, object[] args)
		{
			try
			{
				method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name)
		{
			SceneManagement.SceneManager.LoadScene(name);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		public static int Range(int min, int max)
		{
			return max <= min ? min : source.Next(min, max);
		}

		public static float Range(float a, float b)
		{
			return a + (float)source.NextDouble() * (b - a);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// At the end of the frame every object of the scene is destroyed and the level's name is
		/// the loaded one. The scene's content is not built here.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			Engine.sceneToLoad = sceneName;
		}
	}
}
