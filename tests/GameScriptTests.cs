/*
 * Tests for the game's scripts, each run against the shared session that Game sets up. The
 * constructor calls Game.Begin, so every test starts on a fresh Level scene with ads on and prefs
 * cleared. Scene objects are made with Game.Build, which fills their fields before Awake runs.
 * Time moves with Game.Run in tenth-second frames, so each delay is checked by asserting just
 * before and just after it elapses. Quitting is observed through Application.quitting, and printed
 * text through Game.TakeLog.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using GALSANO;
using OBTAVEL.ADS;

public class GameScriptTests
{
	/// <summary>
	/// Counts Application.quitting events. xUnit makes a new instance for each test, so it starts
	/// at zero every time.
	/// </summary>
	private int quit;

	public GameScriptTests()
	{
		Game.Begin();
	}

	private void Quit() => quit++;

	/// <summary>
	/// Accept stores 1 under YinSi and hides both the dialog and its background. The second half
	/// clears prefs and presses Accept twice to check that the ShowDialg callback runs only once.
	/// </summary>
	[Fact]
	public void ThePrivacyDialogShowsItsTextAndStoresConsentOnAccept()
	{
		var dialog = Game.Protocol();
		dialog.ShowDialog();
		Assert.True(dialog.Dialog.activeSelf && dialog.bg.activeSelf);
		dialog.TextButton.onClick.Invoke();
		Assert.True(dialog.Content.activeSelf);
		dialog.ReturnButton.onClick.Invoke();
		Assert.False(dialog.Content.activeSelf);
		dialog.AcceptButton.onClick.Invoke();
		Assert.Equal(1, PlayerPrefs.GetInt("YinSi"));
		Assert.False(dialog.Dialog.activeSelf || dialog.bg.activeSelf);
		int accepted = 0;
		PlayerPrefs.DeleteAll();
		dialog.ShowDialg(() => accepted++);
		dialog.AcceptButton.onClick.Invoke();
		dialog.AcceptButton.onClick.Invoke();
		Assert.Equal(1, accepted);
		Assert.Equal(1, PlayerPrefs.GetInt("YinSi"));
	}

	/// <summary>
	/// When a refuse action is given, Refuse runs it and nothing quits within two seconds. Without
	/// one, Refuse logs the toast and quits later: nothing has quit at 0.8 s, and it has by 1.2 s,
	/// which brackets the one-second delay. No consent is stored.
	/// </summary>
	[Fact]
	public void RefusingRunsTheCallersActionOrToastsAndQuitsASecondLater()
	{
		var dialog = Game.Protocol();
		int refused = 0;
		Application.quitting += Quit;
		dialog.ShowDialog(() => refused++, () => { });
		dialog.RefuseButton.onClick.Invoke();
		Game.Run(2);
		Assert.Equal((1, 0), (refused, quit));
		dialog.ShowDialg(() => { });
		dialog.RefuseButton.onClick.Invoke();
		Assert.Contains("游戏将在1秒后关闭...", Game.TakeLog());
		Game.Run(0.8f);
		Assert.Equal(0, quit);
		Game.Run(0.4f);
		Application.quitting -= Quit;
		Assert.Equal(1, quit);
		Assert.Equal(0, PlayerPrefs.GetInt("YinSi"));
	}

	/// <summary>
	/// Puts each lock as a Lock child under its own boss object. The test calls this again after
	/// every scene load to see which locks the new manager restores.
	/// </summary>
	private static ADVideoManager Bosses()
	{
		return Game.Build<ADVideoManager>("ADVideoManager", manager =>
		{
			manager.waterLock = Game.Child("Lock", Game.Child("BossWater", manager).transform);
			manager.stoneLock = Game.Child("Lock", Game.Child("BossStone", manager).transform);
		});
	}

	/// <summary>
	/// The lock stays on until the video's six seconds of frames have run. Only the water boss
	/// unlocks, and that unlock survives one scene load. Entering the boss spends it, so the next
	/// scene's manager locks water again.
	/// </summary>
	[Fact]
	public void AVideoUnlocksOneEntryToABoss()
	{
		var bosses = Bosses();
		Game.Run(0.1f);
		Assert.True(bosses.waterLock.activeSelf && bosses.stoneLock.activeSelf);
		bosses.OnClickGetVideoReward(bosses.waterLock);
		Assert.True(bosses.waterLock.activeSelf);
		Game.Run(6);
		Assert.False(bosses.waterLock.activeSelf);
		SceneManager.LoadScene("Level");
		bosses = Bosses();
		Game.Run(0.1f);
		Assert.False(bosses.waterLock.activeSelf);
		Assert.True(bosses.stoneLock.activeSelf);
		bosses.OnEnterWaterBossGame();
		SceneManager.LoadScene("Level");
		bosses = Bosses();
		Game.Run(0.1f);
		Assert.True(bosses.waterLock.activeSelf);
	}

	/// <summary>
	/// Unlike the video unlock, this bonus is not spent by entering either boss, so both stay
	/// unlocked in the next scene.
	/// </summary>
	[Fact]
	public void TheNextDayBonusUnlocksBothBossesForGood()
	{
		var bosses = Bosses();
		Game.Run(0.1f);
		bosses.GetNextDayBonus();
		Assert.False(bosses.waterLock.activeSelf || bosses.stoneLock.activeSelf);
		bosses.OnEnterWaterBossGame();
		bosses.OnEnterStoneBossGame();
		SceneManager.LoadScene("Level");
		bosses = Bosses();
		Game.Run(0.1f);
		Assert.False(bosses.waterLock.activeSelf || bosses.stoneLock.activeSelf);
	}

	/// <summary>
	/// Runs one frame after building so the banner's start-up code has acted on ManagerGoogle
	/// before the test checks it.
	/// </summary>
	private static HWADBanner Banner(HWADBanner.BannerType type, GameObject big_banner = null)
	{
		var banner = Game.Build<HWADBanner>("HWADBanner", scene_banner =>
		{
			scene_banner.bannerType = type;
			scene_banner.BigBanner = big_banner?.transform;
		});
		Game.Run(0.1f);
		return banner;
	}

	/// <summary>
	/// Top and Botom show the small banner and move it to top or bottom centre. Close hides it.
	/// CloseBigBanner hides the native banner after ShowBigNativeBottom was called.
	/// </summary>
	[Fact]
	public void EachSceneBannerTypeShowsMovesOrHidesItsBanner()
	{
		Banner(HWADBanner.BannerType.Top);
		Assert.True(ManagerGoogle.GetBannerVisible());
		Assert.Equal(AdPosition.TopCenter, ManagerGoogle.GetAdPos());
		Banner(HWADBanner.BannerType.Botom);
		Assert.Equal(AdPosition.BottomCenter, ManagerGoogle.GetAdPos());
		Banner(HWADBanner.BannerType.Close);
		Assert.False(ManagerGoogle.GetBannerVisible());
		CytarenSdk.Instance.ShowBigNativeBottom();
		Banner(HWADBanner.BannerType.CloseBigBanner);
		Assert.False(ManagerGoogle.native_banner.IsVisible());
	}

	/// <summary>
	/// Setting BigBanner shows the native banner at bottom centre and hides the small one. The
	/// close happens half a second after the click: still active at 0.3 s, gone at 0.6 s. After
	/// that the small banner is visible again at bottom centre.
	/// </summary>
	[Fact]
	public void TheBigBannerShowsOnAwakeAndClosesHalfASecondAfterTheClick()
	{
		ManagerGoogle.ShowSmallBanner();
		var big_banner = new GameObject("BigBanner");
		var banner = Banner(HWADBanner.BannerType.Top, big_banner);
		Assert.True(HWADBanner.IsBigBannerActive);
		Assert.Contains("StandIn: NativeBanner shown at BottomCenter", Game.TakeLog());
		Assert.False(ManagerGoogle.GetBannerVisible());
		banner.OnClickCloseBigBanner();
		Game.Run(0.3f);
		Assert.True(HWADBanner.IsBigBannerActive);
		Game.Run(0.3f);
		Assert.False(HWADBanner.IsBigBannerActive || big_banner.activeSelf);
		Assert.False(ManagerGoogle.native_banner.IsVisible());
		Assert.Equal(AdPosition.BottomCenter, ManagerGoogle.GetAdPos());
		Assert.True(ManagerGoogle.GetBannerVisible());
	}

	[Fact]
	public void LeavingASceneThatClosedTheBannersLoadsTheBigBannerAgain()
	{
		Banner(HWADBanner.BannerType.Close);
		// Empties the log so the assert sees only what the scene load printed.
		Game.TakeLog();
		SceneManager.LoadScene("Level");
		Assert.Contains("StandIn: NativeBanner loaded", Game.TakeLog());
	}

	/// <summary>
	/// The privacy button hides the small banner and opens only the text panel, not the dialog.
	/// Return closes that panel on the shared dialog before the exit button is checked for a single
	/// quit.
	/// </summary>
	[Fact]
	public void ThePrivacyButtonClosesTheBannerAndOpensTheText()
	{
		var dialog = Game.Protocol();
		ManagerGoogle.ShowSmallBanner();
		var vivo = new GameObject("VivoManager").AddComponent<VivoManager>();
		vivo.OnClickYinsiButton();
		Assert.False(ManagerGoogle.GetBannerVisible());
		Assert.True(dialog.Content.activeSelf);
		Assert.False(dialog.Dialog.activeSelf);
		dialog.ReturnButton.onClick.Invoke();
		Application.quitting += Quit;
		vivo.OnClickExitButton();
		Application.quitting -= Quit;
		Assert.Equal(1, quit);
	}

	/// <summary>
	/// Start of ADButtonClick is expected to turn timeScale from 0 back to 1. The interstitial can
	/// show because Begin marked the delay as done.
	/// </summary>
	[Fact]
	public void TheSettingsButtonShowsAnInterstitialInAnUnpausedScene()
	{
		Time.timeScale = 0;
		var buttons = new GameObject("ADButtonClick").AddComponent<ADButtonClick>();
		Game.Run(0.1f);
		Assert.Equal(1, Time.timeScale);
		buttons.OnClickSettingButton();
		Assert.True(ManagerGoogle.IsDisplayedInterstitial());
	}

	private static Warning Splash()
	{
		return Game.Build<Warning>("Warning", warning =>
		{
			warning.warningLand = Game.Child("WarningLand", warning);
			warning.warningPort = Game.Child("WarningPort", warning);
		});
	}

	/// <summary>
	/// At 720x1280, which is taller than wide, the portrait child shows. The splash is still up at
	/// 2.4 s and hidden by 2.7 s. At 1920x1080 the landscape child shows instead.
	/// </summary>
	[Fact]
	public void TheSplashMatchesTheOrientationAndHidesAfterTwoAndAHalfSeconds()
	{
		Screen.SetResolution(720, 1280, true);
		var splash = Splash();
		Game.Run(0.1f);
		Assert.True(splash.warningPort.activeSelf);
		Assert.False(splash.warningLand.activeSelf);
		Game.Run(2.3f);
		Assert.True(splash.gameObject.activeSelf);
		Game.Run(0.3f);
		Assert.False(splash.gameObject.activeSelf);
		Screen.SetResolution(1920, 1080, true);
		splash = Splash();
		Game.Run(0.1f);
		Assert.True(splash.warningLand.activeSelf);
		Assert.False(splash.warningPort.activeSelf);
	}

	/// <summary>
	/// The first ask for a scene name returns true, and each later ask flips the answer. Another
	/// scene name keeps its own state.
	/// </summary>
	[Fact]
	public void ThePauseStateStartsOnInEachSceneAndFlipsOnEachAsk()
	{
		Assert.True(PauseMannger.GetPauseState("Fight_Water"));
		Assert.False(PauseMannger.GetPauseState("Fight_Water"));
		Assert.True(PauseMannger.GetPauseState("Fight_Water"));
		Assert.True(PauseMannger.GetPauseState("Fight_Stone"));
	}

	[Fact]
	public void StartingTheVideoDataClearsTheBackToMapFlag()
	{
		// The flag is set first so the assert shows that Start cleared it.
		ADData.isGameBackMap = true;
		new GameObject("StartVideoData").AddComponent<StartVideoDataGALSANO>();
		Game.Run(0.1f);
		Assert.False(ADData.isGameBackMap);
	}
}
