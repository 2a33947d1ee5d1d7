/*
 * Keeps this object's Button interactable only while IronSourceManager.isV4VCReady is true,
 * reading it once in Start and then following the availability-changed event.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class DisableIfV4VCNotAvailable : MonoBehaviour
{
    private Button button;

    private void Start()
    {
        // Must be set before UpdateButton runs, including calls from the event.
        button = GetComponent<Button>();
        UpdateButton(IronSourceManager.isV4VCReady);

        IronSourceManager.instance.OnV4VCAvailabilityChanged += UpdateButton;
    }

    private void OnDestroy()
    {
        IronSourceManager.instance.OnV4VCAvailabilityChanged -= UpdateButton;
    }

    public void CheckStatus()
    {
        UpdateButton(IronSourceManager.isV4VCReady);
    }

    private void UpdateButton(bool enableButton)
    {
        button.interactable = enableButton;
    }
}
