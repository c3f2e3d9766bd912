/*
 * Extends the agent contract: banners can hide, interstitials report being shown and closed, and
 * rewarded agents report completion.
 */
namespace OBTAVEL.ADS.Core.Mediation.Agents
{
    public interface IBannerAgent : IAdAgent
    {
        void HideAd();
    }
    public interface IInterstitialAgent : IAdAgent
    {
        void AdClosed();
        void AdShown();
    }

    public interface IRewardedAgent : IInterstitialAgent
    {
        void AdCompleted();
    }
}
