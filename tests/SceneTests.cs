/*
 * Tests what scene changes made through SceneLoaderBase.LoadScene do to the banners and
 * interstitials, on the shared session with Game.Begin run before each test. Log order is checked
 * by string index. A private offer class registers a scene-exit interstitial behind a switch.
 */
using System.Collections.Generic;
using Xunit;
using OBTAVEL.ADS;
using OBTAVEL.ADS.Core;
using OBTAVEL.SceneManagement;

public class SceneTests
{
	public SceneTests()
	{
		Game.Begin();
	}

	/// <summary>
	/// The hide line must come before the load line, so its index must lie between 0 and the load's
	/// index. MainMenu then shows the small banner at bottom centre, and InitScene hides it.
	/// </summary>
	[Fact]
	public void BannersHideAsTheFadeBeginsAndFollowTheNewScene()
	{
		ManagerGoogle.ShowSmallBanner();
		Game.TakeLog();
		SceneLoaderBase.LoadScene("MainMenu");
		var log = Game.TakeLog();
		Assert.InRange(log.IndexOf("Small banner internal hided"), 0, log.IndexOf("Scene loaded: MainMenu"));
		Assert.Contains("StandIn: SmallBanner shown at BottomCenter", log);
		Assert.True(ManagerGoogle.GetBannerVisible());
		SceneLoaderBase.LoadScene("InitScene");
		Assert.False(ManagerGoogle.GetBannerVisible());
	}

	/// <summary>
	/// An override lasts for the next load only. Loading the same scene again falls back to that
	/// scene's own setting.
	/// </summary>
	[Fact]
	public void AnOverrideHoldsForOneSceneRefresh()
	{
		ManagerGoogle.small_banner.OverrideSettings(true, AdPosition.TopCenter);
		SceneLoaderBase.LoadScene("InitScene");
		Assert.True(ManagerGoogle.GetBannerVisible());
		Assert.Equal(AdPosition.TopCenter, ManagerGoogle.GetAdPos());
		SceneLoaderBase.LoadScene("InitScene");
		Assert.False(ManagerGoogle.GetBannerVisible());
		ManagerGoogle.native_banner.OverrideSettings(true);
		SceneLoaderBase.LoadScene("Level");
		Assert.True(ManagerGoogle.native_banner.IsVisible());
		SceneLoaderBase.LoadScene("Level");
		Assert.False(ManagerGoogle.native_banner.IsVisible());
	}

	/// <summary>
	/// Limited to MainMenu by ScenesList. armed adds a switch the test controls in front of the
	/// base check.
	/// </summary>
	private class ExitOffer : InterstitialAdsBaseOffer
	{
		public static readonly ExitOffer offer = new ExitOffer();
		public bool armed;

		public override HashSet<string> ScenesList() => new HashSet<string> { "MainMenu" };

		public override bool CanBeShown(string current_scene) => armed && base.CanBeShown(current_scene);
	}

	/// <summary>
	/// Loading Level shows no interstitial even though the offer is armed and the delay was marked
	/// done again. The offer is disarmed afterwards so the registered instance stays off.
	/// </summary>
	[Fact]
	public void LeavingASceneShowsAnInterstitialUnlessTheSceneIsExcluded()
	{
		SceneLoaderBase.AddOffer(ExitOffer.offer);
		ExitOffer.offer.armed = true;
		SceneLoaderBase.LoadScene("MainMenu");
		Assert.True(ManagerGoogle.IsDisplayedInterstitial());
		Game.network.CloseAd();
		ManagerGoogle.SetInterDelayDone();
		SceneLoaderBase.LoadScene("Level");
		ExitOffer.offer.armed = false;
		Assert.False(ManagerGoogle.IsDisplayedInterstitial());
	}
}
