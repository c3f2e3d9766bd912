/*
 * Declares the callback delegates for view, interstitial, native and rewarded video ads, along
 * with a settings contract and the native ad kinds. Each ad kind gets four delegates. The public
 * ones take no arguments or an error string. The internal ones also take an int uniqueId, placed
 * before any error string.
 */
namespace AudienceNetwork
{
    public delegate void FBAdViewBridgeCallback();
    public delegate void FBAdViewBridgeErrorCallback(string error);
    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);
    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);

    public delegate void FBInterstitialAdBridgeCallback();
    public delegate void FBInterstitialAdBridgeErrorCallback(string error);
    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);
    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);

    public delegate void FBNativeAdBridgeCallback();
    public delegate void FBNativeAdBridgeErrorCallback(string error);
    internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);
    internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);

    public delegate void FBRewardedVideoAdBridgeCallback();
    public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);
    internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);
    internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);

    /// <summary>
    /// Settings operations cover adding test devices, a URL prefix, a child-directed flag and
    /// reading a bidder token string.
    /// </summary>
    internal interface IAdSettingsBridge
    {
        void AddTestDevice(string deviceID);
        void SetUrlPrefix(string urlPrefix);
        void SetIsChildDirected(bool childDirected);
        string GetBidderToken();
    }

    internal enum NativeAdType
    {
        NativeAd,
        NativeBannerAd
    }
}
