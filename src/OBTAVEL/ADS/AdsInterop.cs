/*
 * Passes the game's ad calls on to the static AdsManager in manager, and turns that manager's
 * callbacks back into static events. Except for InitialiseAds, every method that uses the manager
 * does nothing, or returns false, while manager is null. The shown flags are set before the shown
 * events fire and cleared only after the closed events, so handlers see them true in both. Refresh
 * turns the "keep" values of position and size into the changed flags of a request.
 */
using System;
using OBTAVEL.ADS.Core;

namespace OBTAVEL.ADS
{
	/// <summary>
	/// Joins ManagerGoogle and the banner lifecycles to the ads manager and its events.
	/// </summary>
	public static class AdsInterop
	{
		public static event Action<bool> OnAdsEnabled;
		public static event Action OnInterstitialShown;
		public static event Action OnInterstitialClosed;
		public static event Action OnRewardedShown;
		public static event Action OnRewardedClosed;
		public static event Action OnRewardedCompleted;
		/// <summary>
		/// An ad type of one network became available or not.
		/// </summary>
		public static event Action<AdType, string, bool> OnStatusChanged;

		public static AdsManager manager;

		/// <summary>
		/// True from the shown callback until the matching closed callback has raised its event.
		/// </summary>
		public static bool interstitial_shown { get; private set; }
		public static bool rewarded_shown { get; private set; }

		public static void InitialiseAds(bool enabled, bool children_tagged, bool for_families, bool non_personalized)
		{
			manager.Initialise(enabled, children_tagged, for_families, non_personalized);
		}

		/// <summary>
		/// Off drops the banners and the interstitial, so a banner on screen goes; on loads the
		/// interstitial again.
		/// </summary>
		public static void EnableAds(bool enabled)
		{
			// The event fires before the null check, so listeners hear the switch even when no
			// manager is set.
			OnAdsEnabled?.Invoke(enabled);
			if(manager == null) { return; }
			if(enabled) { manager.Request(AdType.Interstitial); return; }
			manager.Dispose(AdType.SmallBanner);
			manager.Dispose(AdType.NativeBanner);
			manager.Dispose(AdType.Interstitial);
		}

		public static void SetConsent(bool consent)
		{
			if(manager != null) { manager.SetConsent(consent); }
		}

		public static bool ShowInterstitialAd()
		{
			// Returns false when there is no manager; otherwise returns whatever ShowFullscreen
			// reports.
			return manager != null && manager.ShowFullscreen(AdType.Interstitial);
		}

		public static bool ShowRewarded()
		{
			return manager != null && manager.ShowFullscreen(AdType.Rewarded);
		}

		public static void RefreshBannerAd(AdPosition ad_pos, AdSize ad_size) => Refresh(AdType.SmallBanner, ad_pos, ad_size);
		public static void RefreshNativeAd(AdPosition ad_pos, AdSize ad_size) => Refresh(AdType.NativeBanner, ad_pos, ad_size);

		private static void Refresh(AdType type, AdPosition ad_pos, AdSize ad_size)
		{
			// IGNORE and a null size mean "keep", so they become false flags. For example,
			// RefreshBannerAd(AdPosition.IGNORE, AdSize.Standard_banner_320x50) requests
			// SmallBanner with position false and size true.
			if(manager != null) { manager.Request(type, ad_pos != AdPosition.IGNORE, ad_size != null); }
		}

		public static void ShowBannerAd(bool not_used_arg) => manager?.Show(AdType.SmallBanner);
		public static void HideBannerAd() => manager?.Hide(AdType.SmallBanner);
		public static void ShowNativeAd(bool not_used_arg) => manager?.Show(AdType.NativeBanner);
		public static void HideNativeAd() => manager?.Hide(AdType.NativeBanner);

		internal static void InterstitialShown()
		{
			// Set before raising the event, so handlers already see the flag as true.
			interstitial_shown = true;
			OnInterstitialShown?.Invoke();
		}

		/// <summary>
		/// Raised while the shown flag still holds, then the flag clears.
		/// </summary>
		public static void InterstitialClosed()
		{
			OnInterstitialClosed?.Invoke();
			interstitial_shown = false;
		}

		internal static void RewardedShown()
		{
			rewarded_shown = true;
			OnRewardedShown?.Invoke();
		}

		public static void RewardedClosed()
		{
			OnRewardedClosed?.Invoke();
			rewarded_shown = false;
		}

		internal static void RewardedCompleted() => OnRewardedCompleted?.Invoke();

		internal static void StatusChanged(AdType type, string network, bool available) => OnStatusChanged?.Invoke(type, network, available);
	}
}
