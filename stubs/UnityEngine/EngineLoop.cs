// Stand-in for the Unity engine (UnityEngine): the player loop, time, input, preferences, the log and
// level loading. Unity itself has no EngineLoop: it is the call through which a host drives frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal sealed class Invocation
		{
			public MonoBehaviour target;
			public string methodName;
			public double due;
			public float repeatRate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static KeyCode[] keysDown = new KeyCode[0];
		internal static int pendingLevel = -1;

		// Builds the scene of the given index after a level load, as Unity reads it from a scene file.
		public static Action<int> SceneBuilder;

		// One frame, in Unity's order: time, Start, FixedUpdate, Update, due invokes, then a pending load.
		public static void Frame(float seconds, params KeyCode[] keys)
		{
			keysDown = keys;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			Time.realtimeSinceStartup += seconds;

			foreach (MonoBehaviour script in Scripts())
				if (!script.started && Runs(script))
				{
					script.started = true;
					Send(script, "Start", null);
				}
			foreach (MonoBehaviour script in Scripts())
				if (Runs(script))
					Send(script, "FixedUpdate", null);
			foreach (MonoBehaviour script in Scripts())
				if (Runs(script))
					Send(script, "Update", null);

			RunDueInvokes();
			keysDown = new KeyCode[0];

			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				Clear();
				Application.loadedLevel = level;
				SceneBuilder(level);
			}
		}

		// Drops every object and pending invoke of the scene.
		public static void Clear()
		{
			objects.Clear();
			invokes.Clear();
			pendingLevel = -1;
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				scripts.AddRange(go.GetComponents<MonoBehaviour>());
			return scripts;
		}

		static bool Runs(MonoBehaviour script)
		{
			return script.enabled && script.gameObject.activeSelf;
		}

		internal static void Schedule(MonoBehaviour target, string methodName, float time, float repeatRate)
		{
			Invocation invocation = new Invocation();
			invocation.target = target;
			invocation.methodName = methodName;
			invocation.due = Time.now + time;
			invocation.repeatRate = repeatRate;
			invokes.Add(invocation);
		}

		static void RunDueInvokes()
		{
			while (true)
			{
				Invocation next = null;
				foreach (Invocation invocation in invokes)
					if (invocation.due <= Time.now && (next == null || invocation.due < next.due))
						next = invocation;
				if (next == null)
					return;
				if (next.repeatRate > 0f)
					next.due += next.repeatRate;
				else
					invokes.Remove(next);
				Send(next.target, next.methodName, null);
			}
		}

		// Calls a script's method by name, public or not, also when a base class declares it.
		internal static bool Send(object target, string methodName, object[] args)
		{
			int count = args == null ? 0 : args.Length;
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int parameters = method.GetParameters().Length;
					if (method.Name == methodName && (parameters == count || parameters == 0))
					{
						method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, parameters == 0 ? null : args, null);
						return true;
					}
				}
			}
			return false;
		}
	}

	public static class Time
	{
		internal static double now;

		public static float timeScale = 1f;

		public static float deltaTime { get; internal set; }

		public static float time { get { return (float)now; } }

		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Array.IndexOf(EngineLoop.keysDown, key) >= 0;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	// The player's log goes to standard error.
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// The load takes effect at the end of the frame.
		public static void LoadLevel(int index)
		{
			EngineLoop.pendingLevel = index;
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			LoadLevel(index);
			return new AsyncOperation();
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL " + url);
		}
	}

	public sealed class AsyncOperation { }
}
