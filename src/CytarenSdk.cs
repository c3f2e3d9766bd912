using UnityEngine;
using OBTAVEL.ADS;

/// <summary>
/// What the game's scripts call for ads and the privacy text: it hands on to ManagerGoogle and
/// ProtocolController.
/// </summary>
public class CytarenSdk
{
	public static readonly CytarenSdk Instance = new CytarenSdk();

	public static void showToast(string text)
	{
		Debug.Log(text);
	}

	/// <summary>
	/// The reward runs once the video is watched to the end.
	/// </summary>
	public static void PlayVideo(System.Action onReward)
	{
		ManagerGoogle.TryShowRewardedVideoAd(onReward, null);
	}

	public void ShowInterstitial()
	{
		ManagerGoogle.ShowInterstitial();
	}

	public void ShowBannerBottom()
	{
		ManagerGoogle.ShowSmallBanner(false, AdPosition.BottomCenter);
	}

	public void ShowBannerTop()
	{
		ManagerGoogle.ShowSmallBanner(false, AdPosition.TopCenter);
	}

	public void CloseBanner()
	{
		ManagerGoogle.HideSmallBanner();
	}

	public void LoadBigNativeNormal()
	{
		ManagerGoogle.RefreshNativeBanner(ManagerGoogle.GetNativePos(), ManagerGoogle.GetNativeSize());
	}

	public void ShowBigNativeBottom()
	{
		ManagerGoogle.RefreshNativeBanner(AdPosition.BottomCenter, null);
		ManagerGoogle.ShowNativeBanner();
	}

	public void CloseBigNative()
	{
		ManagerGoogle.HideNativeBanner();
	}

	public void ShowYinSiContents()
	{
		ProtocolController.Instance.ShowContentInGame();
	}

	public void OnQuitGame()
	{
		Application.Quit();
	}
}
