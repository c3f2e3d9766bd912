using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using OBTAVEL;
using OBTAVEL.ADS;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One game session for all tests, since the code keeps static state: it starts once, as the
/// player starts it, and each test begins on a fresh scene with ads on, nothing playing and the
/// small banner loaded but hidden. What the game prints is kept for the tests to read.
/// </summary>
static class Game
{
	public static readonly StandInAdNetwork network;
	public static readonly string before_manager;
	public static readonly string start;
	private static readonly StringWriter log = new StringWriter();
	private static ProtocolController protocol;

	static Game()
	{
		Console.SetOut(log);
		// Ads start in a paused game too.
		Time.timeScale = 0;
		Player.Start(typeof(ManagerGoogle).Assembly);
		SceneManager.LoadScene("MainMenu");
		Run(2);
		before_manager = TakeLog();
		var ads = new GameObject("Ads");
		network = ads.AddComponent<StandInAdNetwork>();
		ads.AddComponent<AdsManager>();
		Run(2);
		start = TakeLog();
	}

	public static void Begin()
	{
		Time.timeScale = 1;
		network.CloseAd();
		Run(0.2f);
		PlayerPrefs.DeleteAll();
		OBTAVELSettings.settings.ads_interstitial_delay = 30;
		OBTAVELSettings.settings.ads_rewarded_vidoe_delay = 0;
		OBTAVELSettings.settings.advanced_ads_single_ad_mode = false;
		Screen.SetResolution(1920, 1080, true);
		ManagerGoogle.SetAdsEnabled(true);
		ManagerGoogle.SetInterDelayDone();
		ManagerGoogle.HideSmallBanner();
		ManagerGoogle.HideNativeBanner();
		ManagerGoogle.RefreshSmallBanner(AdPosition.BottomCenter, AdSize.Standard_banner_320x50);
		SceneManager.LoadScene("Level");
		Run(0.2f);
		TakeLog();
	}

	/// <summary>
	/// Frames of a tenth of a second.
	/// </summary>
	public static void Run(float seconds)
	{
		for(int frame = 0; frame < Math.Ceiling(seconds * 10 - 0.001); frame++) { Player.Frame(0.1f); }
	}

	public static string TakeLog()
	{
		var text = log.ToString();
		log.GetStringBuilder().Clear();
		return text;
	}

	/// <summary>
	/// An object as a scene holds it: its fields are set before it wakes.
	/// </summary>
	public static T Build<T>(string name, Action<T> set_fields = null) where T : MonoBehaviour, new()
	{
		var holder = new GameObject(name);
		holder.SetActive(false);
		var behaviour = holder.AddComponent<T>();
		set_fields?.Invoke(behaviour);
		holder.SetActive(true);
		return behaviour;
	}

	public static GameObject Child(string name, Component parent)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// The privacy dialog, kept across scenes: only the first one becomes ProtocolController.Instance.
	/// </summary>
	public static ProtocolController Protocol()
	{
		return protocol ??= Build<ProtocolController>("Protocol", dialog =>
		{
			UnityEngine.Object.DontDestroyOnLoad(dialog);
			dialog.bg = Child("Background", dialog);
			dialog.Dialog = Child("Dialog", dialog);
			dialog.Content = Child("Content", dialog);
			dialog.TextButton = Child("Text", dialog).AddComponent<Button>();
			dialog.RefuseButton = Child("Refuse", dialog).AddComponent<Button>();
			dialog.AcceptButton = Child("Accept", dialog).AddComponent<Button>();
			dialog.ReturnButton = Child("Return", dialog).AddComponent<Button>();
		});
	}
}
