/*
 * Resets the time scale to 1 on start and requests an interstitial ad from CytarenSdk when
 * clicked.
 */
using UnityEngine;

public class ADButtonClick : MonoBehaviour
{
	void Start()
	{
		Time.timeScale = 1;
	}

	public void OnClickSettingButton()
	{
		CytarenSdk.Instance.ShowInterstitial();
	}
}
