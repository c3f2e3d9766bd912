// Stand-in for the Unity engine, which does not run here: time, screen, application, log, player
// prefs (in memory for the run), value types and attributes, with only the members this project's
// scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Game time: it advances by the frame's seconds times timeScale.
		/// </summary>
		public static float time { get; internal set; }

		public static float unscaledTime { get; internal set; }

		public static float timeScale { get; set; } = 1;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1920;

		public static int height { get; private set; } = 1080;

		public static float dpi => 160;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application
	{
		public static event Action quitting;

		public static bool isEditor => true;

		public static bool isMobilePlatform => false;

		public static void Quit()
		{
			Debug.Log("Application quit");
			quitting?.Invoke();
		}
	}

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
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return ints.TryGetValue(key, out var value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void Save()
		{
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0, 0);
	}

	public struct Color
	{
	}

	public class AudioClip : Object
	{
	}

	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute
	{
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void RemoveAllListeners()
		{
			listeners.Clear();
		}

		/// <summary>
		/// Calls the listeners held when it starts, so a listener may remove them all.
		/// </summary>
		public void Invoke()
		{
			foreach (var call in listeners.ToArray()) { call(); }
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
	}

	public class Text : MonoBehaviour
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		private static Scene active = new Scene { name = string.Empty };

		public static Scene GetActiveScene()
		{
			return active;
		}

		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad, then makes the scene active; the
		/// caller builds the new scene's objects.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			foreach (var game_object in GameObject.all.ToArray())
			{
				if (!game_object.Root().kept) { game_object.Destroy(); }
			}
			active = new Scene { name = sceneName };
			Debug.Log("Scene loaded: " + sceneName);
		}
	}
}
