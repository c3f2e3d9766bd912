using System.Collections.Generic;

namespace OBTAVEL
{
	public interface IFadeCallbackReceiver
	{
		void OnScreenBeganToGetDark();
		void OnScreenBecameFullyVisible();
	}

	/// <summary>
	/// The screen fade between scenes: receivers are told when a fade out begins and when a fade in
	/// has ended.
	/// </summary>
	public static class ServiceFade
	{
		private static readonly List<IFadeCallbackReceiver> receivers = new List<IFadeCallbackReceiver>();

		public static void AddReceiver(IFadeCallbackReceiver receiver)
		{
			if(!receivers.Contains(receiver)) { receivers.Add(receiver); }
		}

		public static void FadeOut()
		{
			foreach(var receiver in receivers.ToArray()) { receiver.OnScreenBeganToGetDark(); }
		}

		public static void FadeIn()
		{
			foreach(var receiver in receivers.ToArray()) { receiver.OnScreenBecameFullyVisible(); }
		}
	}
}
