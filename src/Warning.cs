/*
 * Shows the landscape or the portrait warning panel by comparing screen width with height, then
 * deactivates its own object after 2.5 seconds. A square screen counts as portrait.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class Warning : MonoBehaviour
{
    public GameObject warningLand;
    public GameObject warningPort;
    public Text ruanzhu_text;
    public Text gongsi_text;

    void Start()
    {
        if (Screen.width > Screen.height)
        {
            warningLand.SetActive(true);
            warningPort.SetActive(false);
        }
        else
        {
            warningLand.SetActive(false);
            warningPort.SetActive(true);
        }
        StartCoroutine(delayHide());
    }

    void Update()
    {
    }
    /// <summary>
    /// Uses scaled time, so a timeScale of 0 delays the hide.
    /// </summary>
    IEnumerator delayHide()
    {
        yield return new WaitForSeconds(2.5f);
        gameObject.SetActive(false);
    }
}
