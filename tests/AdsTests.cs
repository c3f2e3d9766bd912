using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using OBTAVEL;
using OBTAVEL.ADS;

public class AdsTests
{
	public AdsTests()
	{
		Game.Begin();
	}

	[Fact]
	public void AdsStartOnceTheManagerIsThereEvenInAPausedGame()
	{
		// The test name says ads start only once the manager exists, so nothing logged before it
		// may mention initialising.
		Assert.DoesNotContain("Initializing", Game.before_manager);
		Assert.Contains("ManagerGoogle Ads\tInitializing", Game.start);
		Assert.Contains("StandIn: Rewarded loaded", Game.start);
		Assert.Contains("StandIn: Interstitial loaded", Game.start);
		Assert.Contains("StandIn: SmallBanner shown at BottomCenter (320x50)", Game.start);
	}

	[Fact]
	public void AdsOffIsSavedAndTakesEveryAdAway()
	{
		ManagerGoogle.ShowSmallBanner();
		ManagerGoogle.DisableAdmob();
		Assert.Equal(1, PlayerPrefs.GetInt("AdmobDisabled"));
		// ShowSmallBanner had loaded the banner, so turning ads off disposes it at the network and
		// its pixel size drops to zero.
		Assert.Contains("StandIn: SmallBanner disposed", Game.TakeLog());
		Assert.Equal(Vector2.zero, ManagerGoogle.GetBannerSizeInPX());
		Assert.False(ManagerGoogle.ShowInterstitial(false, true));
		ManagerGoogle.EnableAdmob();
		Assert.Equal(0, PlayerPrefs.GetInt("AdmobDisabled"));
		// Once ads are back on, a forced interstitial shows again.
		Assert.True(ManagerGoogle.ShowInterstitial(false, true));
	}

	[Fact]
	public void AdsOffSavedBeforeTheStartKeepsThemOff()
	{
		PlayerPrefs.SetInt("AdmobDisabled", 1);
		// StaticAwake is called again here so that it reads the value saved just before it.
		ManagerGoogle.StaticAwake();
		Game.Run(1);
		Assert.False(ManagerGoogle.IsAdmobEnabled());
		Assert.False(ManagerGoogle.ShowInterstitial(false, true));
	}

	[Fact]
	public void ConsentReachesTheNetwork()
	{
		ManagerGoogle.SetConsent(false);
		Assert.False(Game.network.consent);
		ManagerGoogle.SetConsent(true);
		Assert.True(Game.network.consent);
	}

	[Fact]
	public void SmallBannerShowsWhereAskedMovesAndHides()
	{
		ManagerGoogle.ShowSmallBanner(false, AdPosition.TopCenter);
		Assert.Contains("StandIn: SmallBanner shown at TopCenter (320x50)", Game.TakeLog());
		Assert.True(ManagerGoogle.GetBannerVisible());
		Assert.True(ManagerGoogle.IsBannerReady());
		Assert.Equal(AdPosition.TopCenter, ManagerGoogle.GetAdPos());
		// 1080 pixels on the shorter side make 3 pixels a dp.
		Assert.Equal(new Vector2(960, 150), ManagerGoogle.GetBannerSizeInPX());
		ManagerGoogle.RefreshSmallBanner(AdPosition.BottomCenter, AdSize.Native_banner_minimal_320x80);
		Assert.Contains("StandIn: SmallBanner shown at BottomCenter (320x80)", Game.TakeLog());
		Assert.Same(AdSize.Native_banner_minimal_320x80, ManagerGoogle.GetAdSize());
		ManagerGoogle.HideSmallBanner();
		Assert.Contains("StandIn: SmallBanner hidden", Game.TakeLog());
		Assert.False(ManagerGoogle.GetBannerVisible());
		Assert.Equal(Vector2.zero, ManagerGoogle.GetBannerSizeInPX());
	}

	[Fact]
	public void NativeBannerLoadsShowsAndHides()
	{
		// Refreshing loads the native banner without showing it, so it is ready before
		// ShowNativeBanner.
		ManagerGoogle.RefreshNativeBanner(AdPosition.TopCenter, AdSize.Native_banner_minimal_320x80);
		Assert.True(ManagerGoogle.IsNativeReady());
		ManagerGoogle.ShowNativeBanner();
		Assert.Contains("StandIn: NativeBanner shown at TopCenter (320x80)", Game.TakeLog());
		Assert.Equal(AdPosition.TopCenter, ManagerGoogle.GetNativePos());
		Assert.Same(AdSize.Native_banner_minimal_320x80, ManagerGoogle.GetNativeSize());
		ManagerGoogle.HideNativeBanner();
		Assert.Contains("StandIn: NativeBanner hidden", Game.TakeLog());
	}

	[Fact]
	public void InSingleAdModeTheNativeBannerHidesTheSmallOneWhileItShows()
	{
		ManagerGoogle.ShowSmallBanner();
		ManagerGoogle.ShowNativeBanner();
		Assert.True(ManagerGoogle.GetBannerVisible());
		ManagerGoogle.HideNativeBanner();
		// Only once single ad mode is on does showing the native banner hide the small one, and
		// hiding the native banner brings the small one back.
		OBTAVELSettings.settings.advanced_ads_single_ad_mode = true;
		ManagerGoogle.ShowNativeBanner();
		Assert.False(ManagerGoogle.GetBannerVisible());
		ManagerGoogle.HideNativeBanner();
		Assert.True(ManagerGoogle.GetBannerVisible());
	}

	[Fact]
	public void InterstitialShowsAndIsReadyAgainAfterItCloses()
	{
		var events = new List<string>();
		Action shown = () => events.Add("shown"), closed = () => events.Add("closed " + ManagerGoogle.IsDisplayedInterstitial());
		ManagerGoogle.OnInterstitialShown += shown;
		ManagerGoogle.OnInterstitialClosed += closed;
		Assert.True(ManagerGoogle.IsInterstitialReady());
		Assert.True(ManagerGoogle.ShowInterstitial(false));
		Assert.True(ManagerGoogle.IsDisplayedInterstitial());
		Game.Run(6);
		ManagerGoogle.OnInterstitialShown -= shown;
		ManagerGoogle.OnInterstitialClosed -= closed;
		// The value "closed True" shows that the interstitial still counts as displayed while the
		// closed event runs.
		Assert.Equal(new[] { "shown", "closed True" }, events);
		Assert.False(ManagerGoogle.IsDisplayedInterstitial());
		Assert.True(ManagerGoogle.IsInterstitialReady());
	}

	[Fact]
	public void AnInterstitialWaitsForTheDelayUnlessForcedOrCleared()
	{
		Assert.True(ManagerGoogle.ShowInterstitial(false));
		// CloseAd ends the ad at once, and with the 30-second interstitial delay the next unforced
		// show is refused.
		Game.network.CloseAd();
		Assert.False(ManagerGoogle.IsInterDelayPassed());
		Assert.False(ManagerGoogle.ShowInterstitial(false));
		Game.Run(1);
		// Forcing ignores the delay, and the delay restarts from this show: 29.5 seconds later it
		// has not passed, but after 29.5 + 0.6 = 30.1 seconds it has.
		Assert.True(ManagerGoogle.ShowInterstitial(false, true));
		Game.network.CloseAd();
		Game.Run(29.5f);
		Assert.False(ManagerGoogle.IsInterDelayPassed());
		Game.Run(0.6f);
		Assert.True(ManagerGoogle.IsInterDelayPassed());
		// Resetting starts the delay over, and SetInterDelayDone marks it as passed at once.
		ManagerGoogle.ResetLastInterstitialTime();
		Assert.False(ManagerGoogle.IsInterDelayPassed());
		ManagerGoogle.SetInterDelayDone();
		Assert.True(ManagerGoogle.IsInterDelayPassed());
	}

	[Fact]
	public void AFailedShowClosesNextFrameWithoutRestartingTheDelay()
	{
		int closed = 0;
		Action on_closed = () => closed++;
		ManagerGoogle.OnInterstitialClosed += on_closed;
		// With ads off, even a forced show fails. The closed event comes a frame later rather than
		// during the call, and the delay stays passed.
		ManagerGoogle.SetAdsEnabled(false);
		Assert.False(ManagerGoogle.ShowInterstitial(false, true));
		Assert.Equal(0, closed);
		Game.Run(0.1f);
		ManagerGoogle.OnInterstitialClosed -= on_closed;
		Assert.Equal(1, closed);
		Assert.True(ManagerGoogle.IsInterDelayPassed());
	}

	[Fact]
	public void AWatchedVideoRunsTheSuccessCallbackOnly()
	{
		int successful = 0, failed = 0;
		Assert.True(ManagerGoogle.IsRewardedReady());
		Assert.True(ManagerGoogle.TryShowRewardedVideoAd(() => successful++, () => failed++));
		Assert.True(ManagerGoogle.IsDisplayedRewardedVideo());
		Game.Run(6);
		Assert.Equal((1, 0), (successful, failed));
		Assert.False(ManagerGoogle.IsDisplayedRewardedVideo());
		Assert.True(ManagerGoogle.IsRewardedReady());
	}

	[Fact]
	public void AVideoClosedEarlyRunsTheFailCallbackNextFrame()
	{
		int successful = 0, failed = 0;
		ManagerGoogle.TryShowRewardedVideoAd(() => successful++, () => failed++);
		// Closed before its end, the video gives no completion, and the fail callback waits for a
		// later frame, which Run provides.
		Game.network.CloseAd();
		Assert.Equal(0, failed);
		Game.Run(6);
		Assert.Equal((0, 1), (successful, failed));
	}

	[Fact]
	public void AVideoThatCannotShowRunsNoCallbackAndClosesNextFrame()
	{
		int called = 0, closed = 0;
		Action on_closed = () => closed++;
		Assert.True(ManagerGoogle.TryShowRewardedVideoAd(null, null));
		Game.network.CloseAd();
		// Subscribed after the first video closed, so that close is not counted.
		ManagerGoogle.OnRewardedClosed += on_closed;
		OBTAVELSettings.settings.ads_rewarded_vidoe_delay = 10;
		// Too soon after the last video.
		Assert.False(ManagerGoogle.TryShowRewardedVideoAd(() => called++, () => called++));
		// The fourth argument forces the show past the 10-second delay.
		Assert.True(ManagerGoogle.TryShowRewardedVideoAd(null, null, false, true));
		// Not ready while that one plays.
		Assert.False(ManagerGoogle.TryShowRewardedVideoAd(() => called++, () => called++, false, true));
		Assert.Equal(0, closed);
		Game.Run(0.1f);
		ManagerGoogle.OnRewardedClosed -= on_closed;
		// Each of the two refused calls raises one closed event a frame later and runs neither
		// callback. The playing video does not close within 0.1 seconds. That gives closed 2 and
		// called 0.
		Assert.Equal((2, 0), (closed, called));
	}

	[Fact]
	public void AdStatusIsKeptPerTypeAndNetwork()
	{
		var events = new List<string>();
		AdEventsListener.OnAdEvent = (network, type, available) => events.Add($"{network} {type} {available}");
		ManagerGoogle.RefreshNativeBanner(AdPosition.TopCenter, null);
		AdEventsListener.OnAdEvent = null;
		Assert.Equal(new[] { "StandIn NativeBanner True" }, events);
		Assert.True(AdEventsListener.GetAdReady(AdType.NativeBanner)["StandIn"]);
		Assert.True(AdEventsListener.GetSrcReady(AdType.Rewarded));
	}
}
