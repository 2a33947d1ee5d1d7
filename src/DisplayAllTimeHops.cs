/*
 * Shows the saved "allTime" count in this object's Text, refreshing it whenever IronSourceManager
 * raises OnV4VCRewardedUpdate or trashCollector raises OnPlayerDeath.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class DisplayAllTimeHops : MonoBehaviour
{
    private Text allTimeHopText;

    /// <summary>
    /// These record which events were subscribed, so OnDestroy unsubscribes only from those and
    /// skips any instance that was missing in Start.
    /// </summary>
    private bool ironSourceHooked;
    private bool collecterHooked;

    private IEnumerator Start()
    {
        allTimeHopText = GetComponent<Text>();
        // Shows the stored value at once, before the event hooks are added.
        UpdateHopText();

        yield return new WaitForEndOfFrame();

        if (IronSourceManager.instance)
        {
            IronSourceManager.instance.OnV4VCRewardedUpdate += UpdateHopText;
            ironSourceHooked = true;
        }

        if (trashCollector.instance)
        {
            trashCollector.instance.OnPlayerDeath += UpdateHopText;
            collecterHooked = true;
        }
    }

    private void OnDestroy()
    {
        if (ironSourceHooked)
        {
            IronSourceManager.instance.OnV4VCRewardedUpdate -= UpdateHopText;
        }

        if (collecterHooked)
        {
            trashCollector.instance.OnPlayerDeath -= UpdateHopText;
        }
    }

    private void UpdateHopText()
    {
        int allTime = PlayerPrefs.GetInt("allTime", 0);
        allTimeHopText.text = allTime.ToString();
    }
}
