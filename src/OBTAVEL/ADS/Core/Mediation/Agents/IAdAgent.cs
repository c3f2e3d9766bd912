/*
 * Contract for each ad agent: report readiness and clicks, load with change flags, show, dispose
 * and set consent.
 */
namespace OBTAVEL.ADS.Core.Mediation.Agents
{
    public interface IAdAgent
    {
        void AdReadyChanged(bool ready, string error = "");
        void AdClicked();

        void LoadAd(bool position_changed, bool size_changed);
        void ShowAd();
        bool IsAdReady();
        string GetMediationName();
        void DisposeAd();
        void SetConsent(bool consent);  // EU compliance
    }
}
