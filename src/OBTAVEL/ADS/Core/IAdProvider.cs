using OBTAVEL.ADS.Core.Mediation;

namespace OBTAVEL.ADS.Core
{
    /// <summary>
    /// Receives the result of provider initialization along with the factory for creating agents.
    /// </summary>
    public interface IAdProviderListener
    {
        void OnInitialized(bool success, IAdAgentFactory factory, string message);
        void Log(string message);
        void LogError(string message);
    }

    /// <summary>
    /// One ad network's adapter; the comments are in Russian.
    /// </summary>
    public interface IAdProvider
    {
        /// <summary>
        /// Инициализирует конкретного провайдера рекламы
        /// </summary>
        /// <param name="info">Информация об используемой рекламной сети</param>        
        /// <param name="listener">Обратный вызов после инициализации</param>        
        void Init(MediationInfo info, IAdProviderListener listener, bool children_tagged, bool for_families);

        /// <summary>
        /// Установка местоположения пользователя
        /// </summary>
        /// <param name="location">Местоположение пользователя</param>        
        void SetLocation(string location);

        /// <summary>
        /// Устанавливает согласие на просмотр рекламы
        /// </summary>
        /// <param name="consent">true / false - согласие / не согласие</param>        
        void SetConsent(bool consent);

        /// <summary>
        /// Загрузить рекламное объявление
        /// </summary>
        bool RequestAd(AdType type, bool position_changed = true, bool size_changed = true);

        /// <summary>
        /// Уничтожить рекламное объявление
        /// </summary>
        void DisposeAd(AdType type);

        /// <summary>
        /// Проверяет готовность рекламного объявления к показу
        /// </summary>
        /// <returns>true - объявление готово</returns>
        bool IsAdReady(AdType type);

        /// <summary>
        /// Показать рекламное объявление
        /// </summary>
        void ShowAd(AdType type);

        /// <summary>
        /// Спрятать рекламное объявление
        /// </summary>
        void HideAd(AdType type);

        /// <summary>
        /// Returns the name of the network that serves the given ad type.
        /// </summary>
        string GetMediationName(AdType type);
    }
}
