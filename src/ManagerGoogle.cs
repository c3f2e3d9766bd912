/*
 * Wraps the ad layer in one static entry point. It forwards ad events to AdsInterop, keeps
 * cooldowns for interstitial and rewarded ads based on Time.time, and holds the callbacks for the
 * current rewarded request. The enabled flag is persisted in PlayerPrefs. The static constructor
 * subscribes the internal handlers first. StaticAwake then schedules Init, which retries until
 * AdsInterop.manager exists, initialises the ads, and creates the two banner lifecycles. Those
 * lifecycles register themselves into small_banner and native_banner, and the banner methods
 * delegate to them.
 */
using UnityEngine;
using UnityEngine.Profiling;
using UnityEngine.SceneManagement;
using OBTAVEL;
using OBTAVEL.SceneManagement;
using OBTAVEL.ADS;

/// <summary>
/// Unity3D C# developer guide:
/// https://developers.google.com/admob/unity/quick-start
/// Example of C# implementation:
/// https://github.com/googleads/googleads-mobile-unity/zipball/master
/// </summary>
public static class ManagerGoogle
{
	#region Event

	/// <summary>
	/// Each event here only forwards add and remove to the matching AdsInterop event, so handlers
	/// are stored there and not in this class.
	/// </summary>
	public static event System.Action<bool> OnAdsEnabled
	{
		add => AdsInterop.OnAdsEnabled += value;
		remove => AdsInterop.OnAdsEnabled -= value;
	}

	// Notification that the interstitial ad has opened.
	public static event System.Action OnInterstitialShown
	{
		add => AdsInterop.OnInterstitialShown += value;
		remove => AdsInterop.OnInterstitialShown -= value;
	}

	// Notification that the interstitial ad has closed.
	public static event System.Action OnInterstitialClosed
	{
		add => AdsInterop.OnInterstitialClosed += value;
		remove => AdsInterop.OnInterstitialClosed -= value;
	}

	//Notification that the rewarded ad has opened.
	public static event System.Action OnRewardedShown
	{
		add => AdsInterop.OnRewardedShown += value;
		remove => AdsInterop.OnRewardedShown -= value;
	}

	// Notification that the rewarded ad has closed.
	public static event System.Action OnRewardedClosed
	{
		add => AdsInterop.OnRewardedClosed += value;
		remove => AdsInterop.OnRewardedClosed -= value;
	}

	// Notification that the reward has been given to the user.
	public static event System.Action OnRewardedComplete
	{
		add => AdsInterop.OnRewardedCompleted += value;
		remove => AdsInterop.OnRewardedCompleted -= value;
	}

	#endregion

	#region Internal fields

	/// <summary>
	/// Both callbacks are set only by a successful TryShowRewardedVideoAd. RewardedComplete clears
	/// both, and so does RewardedFailDelayed, so at most one of them runs per request.
	/// </summary>
	private static System.Action on_rewarded_successful;
	private static System.Action on_rewarded_fail;
	/// <summary>
	/// Time.time starts near 0, so the first interstitial waits out the full delay. With a 30 s
	/// delay, at time 10 the check is 10 - 0 &gt;= 30, which is false.
	/// </summary>
	private static float last_interstitial_time = 0;
	private static float interstitial_time => OBTAVELSettings.settings.ads_interstitial_delay;
	private static float last_rewarded_time = 0;
	private static float rewarded_time => OBTAVELSettings.settings.ads_rewarded_vidoe_delay;
	/// <summary>
	/// Stores 1 when ads are disabled and 0 when enabled. A missing key reads as 0, which means
	/// enabled.
	/// </summary>
	private const string purchased_data_pref = "AdmobDisabled";
	private static bool ads_enabled = true;

	/// <summary>
	/// These stay null until Init runs. Each lifecycle constructor fills its own field.
	/// </summary>
	internal static OBTAVEL.ADS.Core.NativeBannerAdLifecycle native_banner;
	internal static OBTAVEL.ADS.Core.SmallBannerAdLifecycle small_banner;

	#endregion

	#region Initialize code

	/// <summary>
	/// Subscribes before any ad call. Starting AdEventsListener here lets readiness be tracked even
	/// while AdsInterop.manager is still null.
	/// </summary>
	static ManagerGoogle()
	{
		AdsInterop.OnInterstitialClosed               += InterstitialClosed;
		AdsInterop.OnRewardedClosed                   += RewardedClosed;
		AdsInterop.OnRewardedCompleted                += RewardedComplete;
		AdsInterop.OnAdsEnabled                       += OnAdsEnalbedChanged;
		AdEventsListener.StaticAwake();
	}
	/// <summary>
	/// Init ADS module<br/>
	/// Please, don't call this method manually!
	/// </summary>
	[AwakeStatic(false)]
	public static void StaticAwake()
	{
		AwakeStatic.Done(typeof(ManagerGoogle));
		DelayedCallHandler.DelayedCall(Init, 0.5f, true);
	}

	private static void Init()
	{
		// Polls once per second until the interop manager exists. Nothing below may run without
		// it.
		if(AdsInterop.manager == null)
		{
			DelayedCallHandler.DelayedCall(Init, 1f, true);
			return;
		}

		LogMessage("Initializing");
		// Only the editor and mobile platforms read the stored choice. Elsewhere ads_enabled keeps
		// its current value, which defaults to true.
		if(Application.isEditor || Application.isMobilePlatform) { ads_enabled = PlayerPrefs.GetInt(purchased_data_pref, 0) == 0; }
		AdsInterop.InitialiseAds(IsAdmobEnabled(), OBTAVELSettings.settings.advanced_ads_children_tagged, OBTAVELSettings.settings.advanced_ads_for_families, OBTAVELSettings.settings.advanced_ads_non_personalized);
		// Each constructor assigns itself only if its field is still empty, so these results need
		// no storing here.
		new OBTAVEL.ADS.Core.SmallBannerAdLifecycle();
		new OBTAVEL.ADS.Core.NativeBannerAdLifecycle();
	}

	internal static void LogMessage(string message)
	{
		if(OBTAVELSettings.settings.manager_google_debug) { Debug.Log("ManagerGoogle Ads\t" + message); }
	}

	private static void InterstitialClosed()
	{
		LogMessage("InterstitialClosed");
		// The cooldown restarts only when AdsInterop reports an interstitial as shown at close
		// time.
		if(AdsInterop.interstitial_shown) { ResetLastInterstitialTime(); }
	}

	private static void RewardedComplete()
	{
		LogMessage("RewardedVideoComplete");
		if(on_rewarded_successful != null)
		{
			// The callback is cleared after it runs so a repeated completion event cannot reward
			// twice.
			on_rewarded_successful();
			on_rewarded_successful = null;
		}
		on_rewarded_fail = null;
	}

	private static void RewardedClosed()
	{
		LogMessage("RewardedVideoClosed");
		// Closing a rewarded ad restarts both cooldowns, so an interstitial does not appear right
		// after it.
		if(AdsInterop.rewarded_shown) { ResetLastInterstitialTime(); ResetLastRewardedTime(); }
		// The fail check is deferred one frame. If a completion arrives in that time, it clears
		// on_rewarded_fail first, and the fail callback never runs.
		NextFrameCall.Add(RewardedFailDelayed);
	}

	private static void RewardedFailDelayed()
	{
		if(on_rewarded_fail != null)
		{
			on_rewarded_fail();
			on_rewarded_fail = null;
		}
		on_rewarded_successful = null;
	}

	#endregion

	#region Banner

	public static void SetAdsEnabled(bool param) => AdsInterop.EnableAds(param);

	private static void OnAdsEnalbedChanged(bool param)
	{
		LogMessage("Ads enable changed to " + param.ToString());
		ads_enabled = param;
		// The value is inverted into the pref (false gives 1), matching the read in Init.
		PlayerPrefs.SetInt(purchased_data_pref, ads_enabled ? 0 : 1);
		NextFrameCall.SavePrefs();
	}
	public static bool GetBannerVisible()
	{
		return small_banner != null && small_banner.IsVisible();
	}

	/// <summary>
	/// Returns zero while the banner is hidden or ads are off. In the editor AdUtils scales the ad
	/// size to the current screen, while on device AdSize.ConvertToPixels does the conversion.
	/// </summary>
	public static Vector2 GetBannerSizeInPX()
	{
		if (GetBannerVisible() && IsAdmobEnabled())
		{
			if (Application.isEditor)
			{
				return AdUtils.GetAdSizeForCurrentScreen(small_banner.GetSize());
			}
			return AdSize.ConvertToPixels(small_banner.GetSize());
		}
		return Vector2.zero;
	}

	public static AdSize GetAdSize()
	{
		// This default is used before Init has created the lifecycle.
		return small_banner == null ? AdSize.Standard_banner_320x50 : small_banner.GetSize();
	}

	public static AdPosition GetAdPos()
	{
		return small_banner == null? AdPosition.BottomCenter : small_banner.GetPosition();
	}

	public static AdSize GetNativeSize()
	{
		return native_banner == null ? AdSize.Standard_banner_320x50 : native_banner.GetSize();
	}

	[System.Obsolete("Use SetAdsEnabled instead.")]
	public static void DisableAdmob()
	{
		SetAdsEnabled(false);
	}

	[System.Obsolete("Use SetAdsEnabled instead.")]
	public static void EnableAdmob()
	{
		SetAdsEnabled(true);
	}

	public static bool IsAdmobEnabled() => ads_enabled;

	public static void SetConsent(bool consent)
	{
		LogMessage("Consent changed to " + consent.ToString());
		AdsInterop.SetConsent(consent);
	}

	public static AdPosition GetNativePos()
	{
		return native_banner == null ? AdPosition.BottomCenter : native_banner.GetPosition();
	}

	[System.Obsolete("Now this setting allowed in OBTAVEL Settings Windows - ADS")]
	public static void SetInterstitialInterval(float val)
	{
		OBTAVELSettings.settings.ads_interstitial_delay = val;
	}
	[System.Obsolete("Now this setting allowed in OBTAVEL Settings Windows - ADS")]
	private static void UpdateRewardedTime(float val)
	{
		OBTAVELSettings.settings.ads_rewarded_vidoe_delay = val;
	}

	/// <summary>
	/// Before the manager exists, readiness comes from AdEventsListener, meaning any network that
	/// reported availability.
	/// </summary>
	private static bool GetSrcReady(AdType src)
	{
		if(AdsInterop.manager == null) { return AdEventsListener.GetSrcReady(src); }
		return AdsInterop.manager.IsAdLoaded(src);
	}

	public static bool IsBannerReady()
	{
		return GetSrcReady(AdType.SmallBanner);
	}

	public static void HideSmallBanner(bool not_used_arg = true)
	{
		if(small_banner == null) { LogMessage("Small Banner Lifecycle not found"); return;}
		LogMessage("Hide banner");
		small_banner.Hide();
	}
	
	/// <summary>
	/// Passing a null size changes only the position, and IGNORE keeps the current one. Show only
	/// registers the banner; the actual display happens when the ordered view becomes visible.
	/// </summary>
	public static void ShowSmallBanner(bool not_used_arg = false, AdPosition ad_pos = AdPosition.IGNORE)
	{
		if(small_banner == null) { LogMessage("Small Banner Lifecycle not found"); return; }
		LogMessage("Show banner");
		small_banner.Refresh(ad_pos, null);
		small_banner.Show();
	}

	public static void RefreshSmallBanner(AdPosition ad_pos, AdSize ad_size)
	{
		if(small_banner == null) { 
			LogMessage("Small Banner Lifecycle not found"); 
			return; 
		}
		small_banner.Refresh(ad_pos, ad_size);
	}

	#endregion

	#region Native

	public static bool IsNativeReady()
	{
		return GetSrcReady(AdType.NativeBanner);
	}

	public static void HideNativeBanner(bool save_state = true)
	{
		if(native_banner == null) { LogMessage("Native Banner Lifecycle not found"); return; }
		LogMessage("Hide native");
		native_banner.Hide();
	}

	public static void ShowNativeBanner(bool not_used_arg = false)
	{
		if(native_banner == null) { LogMessage("Native Banner Lifecycle not found"); return; }
		LogMessage("Show native");
		native_banner.Show();
	}

	public static void RefreshNativeBanner(AdPosition ad_pos, AdSize ad_size)
	{
		if(native_banner == null){
			LogMessage("Native Banner Lifecycle not found"); 
			return; 
		}
		native_banner.Refresh(ad_pos, ad_size);
	}

	#endregion

	#region Interstitial

	public static bool IsInterstitialReady()
	{
		return GetSrcReady(AdType.Interstitial);
	}

	/// <summary>
	/// With a delay of 30 and the last show at 100, this returns false until Time.time reaches 130.
	/// </summary>
	public static bool IsInterDelayPassed() => Time.time - last_interstitial_time >= interstitial_time;

	public static void ResetLastInterstitialTime()
	{
		last_interstitial_time = Time.time;
		LogMessage("Set delay for next show Interstitial");
	}

	public static void SetInterDelayDone()
	{
		// Setting the time to minus the delay makes the check true at once. With delay d, t - (-d)
		// = t + d, which is at least d for any t >= 0.
		last_interstitial_time = -interstitial_time;
		LogMessage("Clear delay for next show Interstitial");
	}

	public static void ShowInterstitial()
	{
		ShowInterstitial(false, false);
	}

	/// <summary>
	/// Errors may occur on slow devices<br />
	/// If you run the Interstitial ads after about 5 minutes of inactivity.
	/// </summary>
	/// <returns>This method returns true, if the requested view is called, otherwise false</returns>
	public static bool ShowInterstitial(bool not_used_arg, bool force_show = false)
	{
		// The delay is skipped when force_show is true, but the enabled flag is still checked.
		if(ads_enabled)
		{
			if(force_show || IsInterDelayPassed())
			{
				LogMessage("Show interstitial");
				if (AdsInterop.ShowInterstitialAd()) { return true; }
			}
			else { LogMessage($"It not time to show interstitial, now={Time.time} last={last_interstitial_time}"); }
		}
		// Every path that does not return true queues a closed event for the next frame, so code
		// waiting for a close still proceeds.
		NextFrameCall.Add(AdsInterop.InterstitialClosed);
		return false;
	}

	[System.Obsolete("Renamed to ShowInterstitial")]
	public static void ShowFullscreenBanner(bool not_used_arg = false, bool force_show = false)
	{
		ShowInterstitial(not_used_arg, force_show);
	}

	public static bool IsDisplayedInterstitial() => AdsInterop.interstitial_shown;

	#endregion

	#region RewardedVideo

	public static bool IsRewardedReady()
	{
		return GetSrcReady(AdType.Rewarded);
	}

	public static bool IsRewardedDelayPassed() => Time.time - last_rewarded_time >= rewarded_time;

	public static void ResetLastRewardedTime()
	{
		last_rewarded_time = Time.time;
		LogMessage("Set delay for next show Rewarded");
	}

	/// <summary>
	/// Called when the view is closed.
	/// </summary>
	public static void ShowRewardedVideoAd(bool not_used_arg = false, bool ignore_delay = false)
	{
		// Unlike interstitials, this does not check ads_enabled. On failure it raises a closed
		// event on the next frame.
		if(ignore_delay || IsRewardedDelayPassed()) { if (AdsInterop.ShowRewarded()) { return; } }
		NextFrameCall.Add(AdsInterop.RewardedClosed);
	}

	/// <summary>
	/// Errors may occur on slow devices<br />
	/// If you run the Presented Rewarded Video ads after about 5 minutes of inactivity.
	/// </summary>
	/// <returns>This method returns true, if the requested view is called, otherwise false</returns>
	public static bool TryShowRewardedVideoAd(System.Action successful, System.Action fail, bool not_used_arg = false, bool ignore_delay = false)
	{
		if(ignore_delay || IsRewardedDelayPassed()) {
			if (AdsInterop.ShowRewarded()) {
				// The callbacks are stored only after the show succeeds. On a false return neither
				// is kept, so the caller learns of failure only from the return value.
				on_rewarded_successful += successful;
				on_rewarded_fail += fail;
				return true;
			}
		}
		NextFrameCall.Add(AdsInterop.RewardedClosed);
		return false;
	}

	public static bool IsDisplayedRewardedVideo() => AdsInterop.rewarded_shown;

	#endregion
}
