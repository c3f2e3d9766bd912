namespace OBTAVEL.ADS.Core
{
    public interface IBannerListener
    {
        // Вызывается при загрузке рекламного объявления
        void OnLoaded();

        // Вызывается при неудачной загрузке рекламного объявления
        void OnFailedToLoad(string error);

        // Вызывается при клике по рекламному объявлению
        void OnClick();

        /// <summary>
        /// Listeners supply placement and size for the banner.
        /// </summary>
        AdPosition GetPosition();
        AdSize GetSize();
    }

    /// <summary>
    /// Interstitial and rewarded listeners build on the banner callbacks.
    /// </summary>
    public interface IInterstitialListener : IBannerListener
    {
        // Вызывается, когда рекламное объявление отображается
        void OnShown();

        // Вызывается, когда рекламное объявление закрывается
        void OnClosed();
    }

    public interface IRewardedListener : IInterstitialListener
    {
        // Вызывается, когда пользователь получает вознаграждение
        void OnCompleted();
    }
}
