/*
 * Shows a consent dialog with refuse and accept buttons and a separate content panel. Each Show
 * variant first wires the button handlers, then activates the dialog and the optional background.
 * Accepting stores 1 under the YinSi key. Refusing with the default handler shows a toast and
 * quits after one second. Every handler ends by removing all listeners from both buttons, so each
 * new Show call must wire them again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ProtocolController : MonoBehaviour
{
    public static ProtocolController Instance;

    [Header("Others")]
    public GameObject bg;

    [Header("Dialog")]
    public GameObject Dialog;
    public Button TextButton;
    public Button RefuseButton;
    public Button AcceptButton;

    [Header("Content")]
    public GameObject Content;
    public Button ReturnButton;
    void Awake()
    {
        TextButton.onClick.AddListener(ShowContent);
        ReturnButton.onClick.AddListener(OnReturn);
        // The first instance is kept; later copies still wire their own buttons but do not replace
        // Instance.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void Show()
    {
        Dialog.SetActive(true);
        if (bg != null)
        {
            bg.SetActive(true);
        }
    }

    public void ShowDialog()
    {
        SetBottomButtonsLisener(null, null);
        Show();
    }

    /// <summary>
    /// Only the accept action is custom; refusing still runs the toast-and-quit sequence.
    /// </summary>
    public void ShowDialg(UnityEngine.Events.UnityAction OnAccept)
    {
        SetBottomButtonsLisener(OnCustomRefuse, OnAccept);
        Show();
    }

    public void ShowDialog(UnityEngine.Events.UnityAction OnRefuse, UnityEngine.Events.UnityAction OnAccept)
    {
        SetBottomButtonsLisener(OnRefuse, OnAccept);
        Show();
    }

    void OnCustomRefuse()
    {
        Debug.Log("游戏将在1秒后关闭...");
        CytarenSdk.showToast("游戏将在1秒后关闭...");
        StartCoroutine(DoLater(() =>
        {
            Debug.Log("Quit !!!!!!");
            Application.Quit();
        }, 1.0f));
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so while timeScale is 0 the action waits until time
    /// resumes.
    /// </summary>
    IEnumerator DoLater(UnityEngine.Events.UnityAction action, float secends)
    {
        yield return new WaitForSeconds(secends);
        action();
    }
    /// <summary>
    /// Handlers are added to any that are already there, not swapped in, so each Show call adds one
    /// more handler to each button.
    /// </summary>
    void SetBottomButtonsLisener(UnityEngine.Events.UnityAction OnRefuse = null, UnityEngine.Events.UnityAction OnAccept = null)
    {
        if (OnRefuse == null)
        {
            RefuseButton.onClick.AddListener(() =>
            {
                HideDialog();
                OnCustomRefuse();
                // Clearing both buttons means that pressing either one removes the handlers from
                // the other.
                RefuseButton.onClick.RemoveAllListeners();
                AcceptButton.onClick.RemoveAllListeners();
            });
        }
        else
        {
            RefuseButton.onClick.AddListener(() =>
            {
                HideDialog();
                OnRefuse();
                RefuseButton.onClick.RemoveAllListeners();
                AcceptButton.onClick.RemoveAllListeners();
            });
        }
        if (OnAccept == null)
        {
            AcceptButton.onClick.AddListener(() =>
            {
                PlayerPrefs.SetInt("YinSi", 1);
                HideDialog();
                RefuseButton.onClick.RemoveAllListeners();
                AcceptButton.onClick.RemoveAllListeners();
            });
        }
        else
        {
            AcceptButton.onClick.AddListener(() =>
            {
                HideDialog();
                OnAccept();
                // Here the key is written after OnAccept runs; the default accept handler writes
                // it before hiding the dialog.
                PlayerPrefs.SetInt("YinSi", 1);
                RefuseButton.onClick.RemoveAllListeners();
                AcceptButton.onClick.RemoveAllListeners();
            });
        }
    }

    void HideDialog()
    {
        Dialog.SetActive(false);
        if (bg != null)
        {
            bg.SetActive(false);
        }
    }

    void ShowContent()
    {
        Content.SetActive(true);
    }
    void OnReturn()
    {
        Content.SetActive(false);
    }

    /// <summary>
    /// Opens the content panel straight away and hides the dialog and background, without wiring
    /// any buttons.
    /// </summary>
    public void ShowContentInGame()
    {
        if (bg != null)
        {
            bg.SetActive(false);
        }
        Dialog.SetActive(false);
        Content.SetActive(true);
    }

}
