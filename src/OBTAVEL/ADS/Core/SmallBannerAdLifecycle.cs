/*
 * Lifecycle for the small banner. The first instance becomes ManagerGoogle.small_banner and
 * listens to screen fades. It is visible on every scene except InitScene unless overridden, with a
 * default size of 320x50.
 */
using UnityEngine;
using OBTAVEL;
using OBTAVEL.ADS;
namespace OBTAVEL.ADS.Core
{
	public class SmallBannerAdLifecycle: BaseBannerLifecycle
	{
		public SmallBannerAdLifecycle()
		{
			if(ManagerGoogle.small_banner == null) {
				ManagerGoogle.small_banner = this;
				ServiceFade.AddReceiver(this);
			}
		}

		protected override bool IsVisibleOnScene(string scene_name)
		{
			return true;
		}
		protected override AdSize GetSizeOnScene(string scene_name)
		{
			return AdSize.Standard_banner_320x50;
		}

		public sealed override bool Refresh(AdPosition ad_pos, AdSize ad_size)
		{
			// Forwards to AdsInterop only when the base reports a change with ads enabled.
			if(!base.Refresh(ad_pos, ad_size)) { return false; }
			ManagerGoogle.LogMessage("Small banner internal refresh");
			AdsInterop.RefreshBannerAd(ad_pos, ad_size);
			return true;
		}

		internal sealed override void InternalShow()
		{
			ManagerGoogle.LogMessage("Small banner internal shown");
			AdsInterop.ShowBannerAd(false);
		}

		internal sealed override void InternalHide()
		{
			ManagerGoogle.LogMessage("Small banner internal hided");
			AdsInterop.HideBannerAd();
		}
	}
}
