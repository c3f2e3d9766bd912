// Stand-in for the ad network, which is not rebuilt here: ads load at once, banners are "shown" by
// printing where, a fullscreen ad plays for a few seconds of game time, and CloseAd() is the player
// closing it early.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using OBTAVEL.ADS;
using OBTAVEL.ADS.Core;
using OBTAVEL.ADS.Core.Mediation;

public class StandInAdNetwork : MonoBehaviour, IAdProvider, IAdAgentFactory
{
	public float play_seconds = 5;
	/// <summary>
	/// The consent the game gave last.
	/// </summary>
	public bool consent;

	private readonly Dictionary<AdType, IBannerListener> listeners = new Dictionary<AdType, IBannerListener>();
	private readonly HashSet<AdType> loaded = new HashSet<AdType>();
	private readonly HashSet<AdType> on_screen = new HashSet<AdType>();
	private AdType playing;
	private IInterstitialListener playing_listener;

	private static void Print(string message) => Debug.Log("StandIn: " + message);

	public void Init(MediationInfo info, IAdProviderListener listener, bool children_tagged, bool for_families)
	{
		listeners.Clear();
		Print($"initialised (children tagged {children_tagged}, for families {for_families})");
		listener.OnInitialized(true, this, "");
	}

	public bool TrySetBannerListener(IBannerListener listener)
	{
		// The first banner listener is the small banner's, the second the native's.
		var type = listeners.ContainsKey(AdType.SmallBanner) ? AdType.NativeBanner : AdType.SmallBanner;
		return TrySet(type, listener);
	}

	public bool TrySetInterListener(IInterstitialListener listener) => TrySet(AdType.Interstitial, listener);

	public bool TrySetRewardedListener(IRewardedListener listener) => TrySet(AdType.Rewarded, listener);

	private bool TrySet(AdType type, IBannerListener listener)
	{
		if(listeners.ContainsKey(type)) { return false; }
		listeners[type] = listener;
		return true;
	}

	public void SetLocation(string location)
	{
	}

	public void SetConsent(bool consent)
	{
		this.consent = consent;
		Print("consent " + consent);
	}

	public bool RequestAd(AdType type, bool position_changed = true, bool size_changed = true)
	{
		if(!listeners.TryGetValue(type, out var listener)) { return false; }
		loaded.Add(type);
		Print(type + " loaded");
		listener.OnLoaded();
		if(on_screen.Contains(type)) { PrintShown(type); }
		return true;
	}

	public void DisposeAd(AdType type)
	{
		if(loaded.Remove(type)) { Print(type + " disposed"); }
	}

	public bool IsAdReady(AdType type) => loaded.Contains(type);

	public void ShowAd(AdType type)
	{
		if(type == AdType.SmallBanner || type == AdType.NativeBanner)
		{
			// A banner shown before it loads appears once it is loaded.
			on_screen.Add(type);
			if(loaded.Contains(type)) { PrintShown(type); }
			return;
		}
		if(!loaded.Remove(type) || playing_listener != null) { return; }
		playing = type;
		playing_listener = (IInterstitialListener)listeners[type];
		Print(type + " playing");
		playing_listener.OnShown();
		StartCoroutine(Play(playing_listener));
	}

	public void HideAd(AdType type)
	{
		if(on_screen.Remove(type) && loaded.Contains(type)) { Print(type + " hidden"); }
	}

	public string GetMediationName(AdType type) => "StandIn";

	private void PrintShown(AdType type)
	{
		var listener = listeners[type];
		Print($"{type} shown at {listener.GetPosition()} ({listener.GetSize()})");
	}

	private IEnumerator Play(IInterstitialListener listener)
	{
		yield return new WaitForSeconds(play_seconds);
		if(playing_listener != listener) { yield break; }
		if(playing == AdType.Rewarded) { Print("Rewarded completed"); ((IRewardedListener)listener).OnCompleted(); }
		Close();
	}

	/// <summary>
	/// The player closes the fullscreen ad before it ends: a rewarded one gives no reward.
	/// </summary>
	public void CloseAd()
	{
		if(playing_listener != null) { Close(); }
	}

	private void Close()
	{
		var listener = playing_listener;
		playing_listener = null;
		Print(playing + " closed");
		listener.OnClosed();
	}
}
