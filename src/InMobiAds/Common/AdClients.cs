/*
 * Defines the contracts that an InMobi banner client and an InMobi interstitial client implement.
 * Each contract has lifecycle events, raised with EventArgs or with argument types from
 * InMobiAds.Api, and calls to create, configure, load and show ads. Banners take a placement id, a
 * width and height and an int position, and they expose auto-refresh settings. Interstitials add a
 * readiness check and events before and after display.
 */
using System;

namespace InMobiAds.Common
{
    interface IBannerAdClient
    {
        event EventHandler<EventArgs> OnAdLoadSucceeded;
        event EventHandler<InMobiAds.Api.AdLoadFailedEventArgs> OnAdLoadFailed;
        event EventHandler<EventArgs> OnAdDisplayed;
        event EventHandler<EventArgs> OnAdDismissed;
        event EventHandler<InMobiAds.Api.AdInteractionEventArgs> OnAdInteraction;
        event EventHandler<EventArgs> OnUserLeftApplication;
        event EventHandler<InMobiAds.Api.AdRewardActionCompletedEventArgs> OnAdRewardActionCompleted;

        void CreateBannerAd(string placementId, int width, int height, int position);
        void SetKeywords(string keywords);
        void SetEnableAutoRefresh(bool flag);
        void SetRefreshInterval(int interval);
        void LoadAd();
        void DestroyBannerAd();
        void ShowAd();
        void HideAd();
    }

    interface IInterstitialClient
    {
        event EventHandler<EventArgs> OnAdReceived;
        event EventHandler<EventArgs> OnAdLoadSucceeded;
        event EventHandler<InMobiAds.Api.AdLoadFailedEventArgs> OnAdLoadFailed;
        event EventHandler<EventArgs> OnAdDisplayFailed;
        event EventHandler<EventArgs> OnAdWillDisplay;
        event EventHandler<EventArgs> OnAdDisplayed;
        event EventHandler<EventArgs> OnAdDismissed;
        event EventHandler<InMobiAds.Api.AdInteractionEventArgs> OnAdInteraction;
        event EventHandler<EventArgs> OnUserLeftApplication;
        event EventHandler<InMobiAds.Api.AdRewardActionCompletedEventArgs> OnAdRewardActionCompleted;

        /// <summary>
        /// Takes only a placement id; unlike a banner, it has no size or position.
        /// </summary>
        void CreateInterstitialAd(string placementId);
        void LoadAd();
        bool IsReady();
        void Show();
        void SetKeywords(string keywords);
    }
}
