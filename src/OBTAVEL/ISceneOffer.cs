using System.Collections.Generic;

namespace OBTAVEL
{
	public enum OfferReply
	{
		OfferRequested,
		OfferNotAvailable
	}

	/// <summary>
	/// Something shown when a scene is left, such as an interstitial; the highest priority goes first.
	/// </summary>
	public interface ISceneOffer
	{
		int priority { get; }
		ICollection<string> ScenesList();
		OfferReply TryShow(string current_scene, string target_scene);
		string OfferScene();
		bool IsEmpty();
		bool IsValid();
	}
}
