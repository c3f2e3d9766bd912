using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace OBTAVEL.SceneManagement
{
	/// <summary>
	/// Loads scenes: the scene offers are asked first, then the screen fades out, the scene loads and
	/// the screen fades in.
	/// </summary>
	public static class SceneLoaderBase
	{
		private static readonly List<ISceneOffer> offers = new List<ISceneOffer>();

		public static string GetCurrentSceneName()
		{
			return SceneManager.GetActiveScene().name;
		}

		public static void AddOffer(ISceneOffer offer)
		{
			if(!offers.Contains(offer)) { offers.Add(offer); }
		}

		public static void LoadScene(string scene_name)
		{
			string current_scene = GetCurrentSceneName();
			// The first offer that takes the request ends the asking.
			foreach(var offer in offers.Where(offer => offer.IsValid() && !offer.IsEmpty()).OrderByDescending(offer => offer.priority))
			{
				if(offer.TryShow(current_scene, scene_name) == OfferReply.OfferRequested) { break; }
			}
			ServiceFade.FadeOut();
			SceneManager.LoadScene(scene_name);
			ServiceFade.FadeIn();
		}
	}
}
