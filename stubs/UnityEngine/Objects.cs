// Stand-in for the Unity engine, which does not run here: objects, components and behaviours, with
// only the members this project's scripts call. Player.cs runs their messages and coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string object_name;

		public virtual string name { get => object_name; set => object_name = value; }

		/// <summary>
		/// Keeps the object's root when another scene is loaded.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			var game_object = target as GameObject ?? ((Component)target).gameObject;
			game_object.Root().kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			all.Add(this);
		}

		public Transform transform { get; }

		public bool activeSelf { get; private set; } = true;

		internal bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Behaviours that were added while inactive wake when their object becomes active.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			foreach (var game_object in all.Where(game_object => game_object.activeInHierarchy).ToArray())
			{
				foreach (var behaviour in game_object.components.OfType<MonoBehaviour>().ToArray()) { behaviour.Wake(); }
			}
		}

		/// <summary>
		/// Awake runs at once on an active object; on an inactive one, as on an object of a loaded
		/// scene, once its fields are set and it is activated.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = Attach(new T());
			if (activeInHierarchy) { (component as MonoBehaviour)?.Wake(); }
			return component;
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		private T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal GameObject Root()
		{
			return transform.parent == null ? this : transform.parent.gameObject.Root();
		}

		internal void Destroy()
		{
			destroyed = true;
			all.Remove(this);
			foreach (var behaviour in components.OfType<MonoBehaviour>()) { behaviour.Call("OnDestroy"); }
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }
	}

	public class Transform : Component
	{
		public Transform parent { get; set; }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		private bool awake;

		internal void Wake()
		{
			if (awake) { return; }
			awake = true;
			Call("Awake");
		}

		/// <summary>
		/// Runs the routine to its first yield; the player loop resumes it.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Player.Run(new Coroutine(this, routine));
		}

		/// <summary>
		/// Calls a message such as Awake or Update, public or private, if the script has it.
		/// </summary>
		internal void Call(string message)
		{
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)?.Invoke(this, null);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
