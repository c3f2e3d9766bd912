using System;
using System.Collections.Generic;
using UnityEngine;

namespace OBTAVEL
{
	/// <summary>
	/// Runs actions once after a delay, in game time or, when unscaled, in real time.
	/// </summary>
	public static class DelayedCallHandler
	{
		private class Call
		{
			public Action action;
			public float time;
			public bool unscaled;
		}

		private static readonly List<Call> calls = new List<Call>();

		public static void DelayedCall(Action action, float seconds, bool unscaled = false)
		{
			FrameCallsRunner.Create();
			calls.Add(new Call { action = action, time = Now(unscaled) + seconds, unscaled = unscaled });
		}

		private static float Now(bool unscaled) => unscaled ? Time.unscaledTime : Time.time;

		internal static void Tick()
		{
			foreach(var call in calls.ToArray())
			{
				if(Now(call.unscaled) < call.time) { continue; }
				calls.Remove(call);
				call.action();
			}
		}
	}

	/// <summary>
	/// Runs actions on the next frame; an action added while they run waits for the frame after.
	/// </summary>
	public static class NextFrameCall
	{
		private static List<Action> actions = new List<Action>();
		private static bool save_prefs;

		public static void Add(Action action)
		{
			FrameCallsRunner.Create();
			actions.Add(action);
		}

		/// <summary>
		/// Saves PlayerPrefs next frame, once however often it is asked.
		/// </summary>
		public static void SavePrefs()
		{
			if(save_prefs) { return; }
			save_prefs = true;
			Add(() => { save_prefs = false; PlayerPrefs.Save(); });
		}

		internal static void Tick()
		{
			var now = actions;
			actions = new List<Action>();
			foreach(var action in now) { action(); }
		}
	}

	/// <summary>
	/// The hidden object, kept across scenes, whose Update ticks the delayed and next frame calls.
	/// </summary>
	internal class FrameCallsRunner : MonoBehaviour
	{
		private static FrameCallsRunner runner;

		internal static void Create()
		{
			if(runner != null) { return; }
			var holder = new GameObject("OBTAVEL FrameCalls");
			DontDestroyOnLoad(holder);
			runner = holder.AddComponent<FrameCallsRunner>();
		}

		private void Update()
		{
			DelayedCallHandler.Tick();
			NextFrameCall.Tick();
		}
	}
}
