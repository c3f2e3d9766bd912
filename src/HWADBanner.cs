/*
 * Sets up the ad banners for a scene from Inspector settings. Awake shows the big banner if one is
 * assigned. Start can load a big native ad, then applies bannerType unless a big banner is active.
 * Closing the big banner waits half a second, hides it and shows the bottom banner.
 * isBigBannerActive is static, so its value carries over between instances and scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HWADBanner : MonoBehaviour
{
    [Header("设置当前场景的banner属性")]
    public BannerType bannerType;
    public bool isNeedLoadBanner;
    static public bool IsBigBannerActive
    {
        get
        {
            return isBigBannerActive;
        }
    }
    private static bool isBigBannerActive;
    public Transform BigBanner;

    void Awake()
    {
        if (BigBanner != null)
        {
            DisplayBigBanner();
        }
    }
    private void Start()
    {
        SetBannerType();
    }

    private void SetBannerType()
    {
        //判断加载banner
        if (isNeedLoadBanner)
        {
            CytarenSdk.Instance.LoadBigNativeNormal();
        }
        // Awake runs before Start, so a scene with BigBanner assigned has already set this flag
        // and never reaches the switch. A flag left true from an earlier scene skips the switch as
        // well.
        if (isBigBannerActive)
        {
            return;
        }
        switch (bannerType)
        {
            case BannerType.None:
                break;
            case BannerType.Botom:
                CytarenSdk.Instance.ShowBannerBottom();
                break;
            case BannerType.Top:
                CytarenSdk.Instance.ShowBannerTop();
                break;
            case BannerType.Close:
                CytarenSdk.Instance.CloseBanner();
                break;
            case BannerType.BigBanner:
                break;
            case BannerType.CloseBigBanner:
                CytarenSdk.Instance.CloseBigNative();
                break;
            default:
                break;
        }
    }

    void OnDestroy()
    {
        Debug.Log("离开场景加载新地图");
        ReLoadBanner();
    }

    /// <summary>
    /// Only the Close and CloseBigBanner settings start a new big native load when this object is
    /// destroyed.
    /// </summary>
    private void ReLoadBanner()
    {
        if (bannerType == BannerType.CloseBigBanner || bannerType == BannerType.Close)
        {
            CytarenSdk.Instance.LoadBigNativeNormal();
        }
    }

    public void OnClickCloseBigBanner()
    {
        StartCoroutine(OnCloseBigBanner());
    }

    private IEnumerator OnCloseBigBanner()
    {
        yield return new WaitForSeconds(0.5f);
        CytarenSdk.Instance.CloseBigNative();
        // Switching the setting here makes OnDestroy load the big native ad again.
        bannerType = BannerType.CloseBigBanner;
        if (BigBanner != null)
        {
            BigBanner.gameObject.SetActive(false);
            // The flag is cleared only when the banner object exists; otherwise it keeps its old
            // value.
            isBigBannerActive = false;
        }
        else
        {
            Debug.LogError("BigBanner == null");
        }
        CytarenSdk.Instance.ShowBannerBottom();
    }
    public void DisplayBigBanner()
    {
        if (BigBanner != null)
        {
            BigBanner.gameObject.SetActive(true);
            isBigBannerActive = true;
            CytarenSdk.Instance.CloseBanner();
            CytarenSdk.Instance.ShowBigNativeBottom();
        }
        else
        {
            Debug.LogError("BigBanner == null");
        }
    }
    public enum BannerType
    {
        None,
        Botom,
        Top,
        Close,
        BigBanner,
        CloseBigBanner,
    }
}
