/*
 * Once the first frame ends, clicks this object's Button unless the static skip flag is set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CheckIfStoreShouldBeOpened : MonoBehaviour
{
    private IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();

        if(!ShowUnlockCharcterPanel.shouldShowStore)
        {
            // The skip covers one load only; resetting the flag means the next load clicks again.
            ShowUnlockCharcterPanel.shouldShowStore = true;
            yield break;
        }

        Button myButton = GetComponent<Button>();
        myButton.onClick?.Invoke();
    }

}
