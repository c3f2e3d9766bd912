/*
 * Offers an interstitial on scene changes, except from scenes listed in ScenesList, with priority
 * -300. TryShow reports OfferRequested whenever the scene allows it, even if no ad appears. The
 * OnShow hooks run only when ManagerGoogle.ShowInterstitial returns true.
 */
using System.Collections.Generic;
using OBTAVEL.ADS;
using static OBTAVEL.OfferReply;
namespace OBTAVEL.ADS.Core
{
	public abstract class InterstitialAdsBaseOffer: ISceneOffer
	{
		public abstract HashSet<string> ScenesList();

		public int priority => -300;

		ICollection<string> ISceneOffer.ScenesList()
		{
			return ScenesList();
		}
		public OfferReply TryShow(string current_scene, string target_scene)
		{
			if(CanBeShown(current_scene)) {
				// IsShowHomeAds fills the first argument, and IsForceShow can bypass the
				// interstitial delay.
				if(ManagerGoogle.ShowInterstitial(IsShowHomeAds(current_scene), IsForceShow(current_scene))){
					OnShow(current_scene);
					OnShowDialog(current_scene, target_scene);
				}
				return OfferRequested;
			}
			return OfferNotAvailable;
		}

		public virtual bool CanBeShown(string current_scene)
		{
			var scenes = ScenesList();
			// A null list allows every scene, while a listed scene blocks the offer.
			return scenes == null || !scenes.Contains(current_scene);
		}

		public virtual bool IsShowHomeAds(string current_scene)
		{
			return false;
		}
		public virtual bool IsForceShow(string current_scene)
		{
			return false;
		}

		protected virtual void OnShow(string current_scene)
		{}

		[System.Obsolete("Renamed to OnShow")]
		protected virtual void OnShowDialog(string current_scene, string target_scene)
		{}

		string ISceneOffer.OfferScene()
		{
			return null;
		}

		bool ISceneOffer.IsEmpty()
		{
			return false;
		}

		bool ISceneOffer.IsValid()
		{
			return true;
		}
	}
}
