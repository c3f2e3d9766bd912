/*
 * Connects the game's ad calls to the IAdProvider components on its own object. Awake registers
 * the manager in AdsInterop.manager and keeps the object across scenes. Initialise must run next
 * to collect and start the providers; until then, calls reach no provider. Requests, shows, hides
 * and consent go to every provider, while ShowFullscreen uses only the first one that is ready.
 * When a provider reports it has initialised, each ad type gets a Listener. The Listener passes
 * load, show and close events to AdsInterop and loads a closed ad again.
 */
using System.Linq;
using UnityEngine;
using OBTAVEL.ADS.Core;
using OBTAVEL.ADS.Core.Mediation;

namespace OBTAVEL.ADS
{
	/// <summary>
	/// Drives the ad networks, the IAdProvider components on its object, for AdsInterop; kept across
	/// scenes.
	/// </summary>
	public class AdsManager : MonoBehaviour, IAdProviderListener
	{
		/// <summary>
		/// Empty until Initialise runs, so before then IsAdLoaded is false, ShowFullscreen returns
		/// false and every fan-out call does nothing.
		/// </summary>
		private IAdProvider[] providers = new IAdProvider[0];
		private bool request_interstitial;

		private void Awake()
		{
			AdsInterop.manager = this;
			DontDestroyOnLoad(gameObject);
		}

		internal void Initialise(bool enabled, bool children_tagged, bool for_families, bool non_personalized)
		{
			request_interstitial = enabled;
			// Only components already on the object at this moment are used; a provider added
			// later is never called.
			providers = gameObject.GetComponents<IAdProvider>();
			foreach(var provider in providers) { provider.Init(new MediationInfo(), this, children_tagged, for_families); }
			// Consent is the opposite of non_personalized, so true asks for personalised ads.
			SetConsent(!non_personalized);
		}

		/// <summary>
		/// True when any network has the ad ready.
		/// </summary>
		public bool IsAdLoaded(AdType type)
		{
			return providers.Any(provider => provider.IsAdReady(type));
		}

		internal void SetConsent(bool consent)
		{
			foreach(var provider in providers) { provider.SetConsent(consent); }
		}

		internal void Request(AdType type, bool position_changed = true, bool size_changed = true)
		{
			foreach(var provider in providers) { provider.RequestAd(type, position_changed, size_changed); }
		}

		internal void Dispose(AdType type)
		{
			foreach(var provider in providers) { provider.DisposeAd(type); }
		}

		internal void Show(AdType type)
		{
			foreach(var provider in providers) { provider.ShowAd(type); }
		}

		internal void Hide(AdType type)
		{
			foreach(var provider in providers) { provider.HideAd(type); }
		}

		/// <summary>
		/// The first network that has the ad ready shows it.
		/// </summary>
		internal bool ShowFullscreen(AdType type)
		{
			var provider = providers.FirstOrDefault(candidate => candidate.IsAdReady(type));
			// When no provider is ready, nothing is shown and the caller gets false.
			if(provider == null) { return false; }
			provider.ShowAd(type);
			return true;
		}

		void IAdProviderListener.OnInitialized(bool success, IAdAgentFactory factory, string message)
		{
			if(!success) { Debug.LogError("Ads provider failed to initialise: " + message); return; }
			// A factory that is also a provider takes the listeners for itself; otherwise the
			// first provider takes them.
			var provider = factory as IAdProvider ?? providers.First();
			factory.TrySetBannerListener(new Listener(AdType.SmallBanner, provider));
			factory.TrySetBannerListener(new Listener(AdType.NativeBanner, provider));
			factory.TrySetInterListener(new Listener(AdType.Interstitial, provider));
			factory.TrySetRewardedListener(new Listener(AdType.Rewarded, provider));
			provider.RequestAd(AdType.Rewarded);
			if(request_interstitial) { provider.RequestAd(AdType.Interstitial); }
		}

		void IAdProviderListener.Log(string message)
		{
			Debug.Log("Ads provider\t" + message);
		}

		void IAdProviderListener.LogError(string message)
		{
			Debug.LogError("Ads provider\t" + message);
		}

		/// <summary>
		/// One listener an ad type: it reports the ad's status and events, and loads a closed ad
		/// again.
		/// </summary>
		private class Listener : IRewardedListener
		{
			private readonly AdType type;
			private readonly IAdProvider provider;

			public Listener(AdType type, IAdProvider provider)
			{
				this.type = type;
				this.provider = provider;
			}

			public void OnLoaded() => AdsInterop.StatusChanged(type, provider.GetMediationName(type), true);

			public void OnFailedToLoad(string error)
			{
				ManagerGoogle.LogMessage(type + " failed to load: " + error);
				AdsInterop.StatusChanged(type, provider.GetMediationName(type), false);
			}

			public void OnClick()
			{
			}

			public AdPosition GetPosition() => type == AdType.NativeBanner ? ManagerGoogle.GetNativePos() : ManagerGoogle.GetAdPos();

			public AdSize GetSize() => type == AdType.NativeBanner ? ManagerGoogle.GetNativeSize() : ManagerGoogle.GetAdSize();

			public void OnShown()
			{
				if(type == AdType.Rewarded) { AdsInterop.RewardedShown(); }
				else { AdsInterop.InterstitialShown(); }
			}

			public void OnClosed()
			{
				if(type == AdType.Rewarded) { AdsInterop.RewardedClosed(); }
				else { AdsInterop.InterstitialClosed(); }
				// Loading the ad again after it closes is what makes it ready for the next show.
				provider.RequestAd(type);
			}

			public void OnCompleted() => AdsInterop.RewardedCompleted();
		}
	}
}
