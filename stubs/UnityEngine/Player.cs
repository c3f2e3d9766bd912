// Stand-in for the Unity engine's player loop, which Unity does not expose: Start runs the
// [RuntimeInitializeOnLoadMethod] methods, Frame advances time, runs Start and Update on the active
// behaviours and resumes their coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static int frame;

		public static void Start(params Assembly[] assemblies)
		{
			var methods = assemblies.SelectMany(assembly => assembly.GetTypes())
				.SelectMany(type => type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
			foreach (var method in methods.Where(method => method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute), false)).ToArray())
			{
				method.Invoke(null, null);
			}
		}

		public static void Frame(float seconds)
		{
			frame++;
			Time.unscaledTime += seconds;
			Time.time += seconds * Time.timeScale;
			foreach (var behaviour in GameObject.all.SelectMany(game_object => game_object.components.OfType<MonoBehaviour>()).ToArray())
			{
				if (!behaviour.gameObject.activeInHierarchy) { continue; }
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
				behaviour.Call("Update");
			}
			foreach (var coroutine in coroutines.ToArray())
			{
				if (!coroutine.Alive || coroutine.Due && !coroutine.Step()) { coroutines.Remove(coroutine); }
			}
		}

		internal static void Run(Coroutine coroutine)
		{
			if (coroutine.Step()) { coroutines.Add(coroutine); }
		}
	}

	internal sealed class Coroutine
	{
		private readonly MonoBehaviour owner;
		private readonly IEnumerator routine;
		private int resume_frame;
		private float resume_time;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		/// <summary>
		/// A coroutine stops for good when its object is inactive or destroyed.
		/// </summary>
		internal bool Alive => owner.gameObject.activeInHierarchy;

		/// <summary>
		/// null waits one frame; WaitForSeconds waits that much scaled time, and at least one frame.
		/// </summary>
		internal bool Due => Player.frame >= resume_frame && Time.time >= resume_time;

		/// <summary>
		/// Runs to the next yield; false once the routine has ended.
		/// </summary>
		internal bool Step()
		{
			if (!routine.MoveNext()) { return false; }
			resume_frame = Player.frame + 1;
			resume_time = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : float.MinValue;
			return true;
		}
	}
}
