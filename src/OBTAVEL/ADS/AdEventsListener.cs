/*
 * Keeps a per-ad-type map of which networks report an ad available, updated from
 * AdsInterop.OnStatusChanged. Each change is forwarded to OnAdEvent, and a type counts as ready
 * when any network reports true.
 */
using System;
using System.Collections.Generic;
using OBTAVEL.ADS;
using static OBTAVEL.ADS.AdsInterop;
namespace OBTAVEL.ADS
{
	public static class AdEventsListener
	{
		private static readonly Dictionary<AdType, Dictionary<string, bool>> ad_status = new Dictionary<AdType, Dictionary<string, bool>>();

		public static Action<string, AdType, bool> OnAdEvent;

		public static void StaticAwake()
		{
			// Called once from ManagerGoogle's static constructor. A second call would add a
			// second subscription.
			OnStatusChanged += AdEvent;
		}

		private static void AdEvent(AdType type, string net, bool available)
		{
			var status = GetAdReady(type);
			status[net] = available;
			OnAdEvent?.Invoke(net, type, available);
		}

		public static bool GetSrcReady(AdType type)
		{
			var status = GetAdReady(type);
			// Returns false for a type with no reports yet, because the map is created empty.
			return status.ContainsValue(true);
		}

		/// <summary>
		/// Creates the map lazily, so this never returns null. Callers receive the live map, not a
		/// copy.
		/// </summary>
		public static Dictionary<string, bool> GetAdReady(AdType type)
		{
			if(!ad_status.TryGetValue(type, out var status)) {
				status = new Dictionary<string, bool>();
				ad_status.Add(type, status);
			}
			return status;
		}
	}
}
