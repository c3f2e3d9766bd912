/*
 * Attaches banner, interstitial and rewarded listeners; each Try method reports success as a bool.
 */
namespace OBTAVEL.ADS.Core
{
    //
    // Фабрика создания рекламных агентов  
    // 
    public interface IAdAgentFactory
    {
        bool TrySetBannerListener(IBannerListener listener);
        bool TrySetInterListener(IInterstitialListener listener);
        bool TrySetRewardedListener(IRewardedListener listener); 
    }
}
