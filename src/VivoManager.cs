/*
 * Button handlers: one closes the banner and calls ShowYinSiContents, the other calls OnQuitGame.
 */
using UnityEngine;

//VIVO游戏
public class VivoManager : MonoBehaviour
{
    public void OnClickYinsiButton()
    {
        CytarenSdk.Instance.CloseBanner();
        CytarenSdk.Instance.ShowYinSiContents();
    }

    public void OnClickExitButton()
    {
        CytarenSdk.Instance.OnQuitGame();
    }
}
