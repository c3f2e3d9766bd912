/*
 * Lifecycle for the native banner. The first instance becomes ManagerGoogle.native_banner and
 * listens to screen fades. Scene rules never show it, so it appears only through an override or
 * ShowNativeBanner, with a default size of 320x80.
 */
using UnityEngine;
using OBTAVEL;
using OBTAVEL.ADS;
namespace OBTAVEL.ADS.Core
{
    public class NativeBannerAdLifecycle: BaseBannerLifecycle
	{
		public NativeBannerAdLifecycle()
		{
			if(ManagerGoogle.native_banner == null) {
				ManagerGoogle.native_banner = this;
				ServiceFade.AddReceiver(this);
			}
		}

		protected override bool IsVisibleOnScene(string scene_name)
		{
			return false;
		}
		protected override AdSize GetSizeOnScene(string scene_name)
		{
			return AdSize.Native_banner_minimal_320x80;
		}

		public sealed override bool Refresh(AdPosition ad_pos, AdSize ad_size)
		{
			// The native ad is updated only when the base reports a change with ads enabled, and
			// it receives the raw arguments, including IGNORE or null.
			if(!base.Refresh(ad_pos, ad_size)) { return false; }
			ManagerGoogle.LogMessage("Native banner internal refresh");
			AdsInterop.RefreshNativeAd(ad_pos, ad_size);
			return true;
		}

		public override int GetVisibleOrder()
		{
			if (OBTAVELSettings.settings.advanced_ads_single_ad_mode)
			{
				// In single ad mode this is int.MinValue + 1, one above the small banner's order.
				return base.GetVisibleOrder() + 1;
			}
			return base.GetVisibleOrder();
		}

		internal sealed override void InternalShow()
		{
			ManagerGoogle.LogMessage("Native banner internal shown");
			AdsInterop.ShowNativeAd(false);
		}

		internal sealed override void InternalHide()
		{
			ManagerGoogle.LogMessage("Native banner internal hided");
			AdsInterop.HideNativeAd();
		}
	}
}
