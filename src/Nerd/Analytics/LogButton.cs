/*
 * Logs a click under a name set in the Inspector whenever the pointer is released over this
 * button. An empty or null name turns logging off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Nerd.Analytics 
{
    [RequireComponent(typeof(Button))]
    public class LogButton : MonoBehaviour, IPointerUpHandler
    {
        [SerializeField]
        private string buttonEvent = string.Empty;

        void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
        {
            if (string.IsNullOrEmpty(buttonEvent))
            {
                return;
            }

            AnalyticsManager.LogClick(buttonEvent);
        }
    }
}
