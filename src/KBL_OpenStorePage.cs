/*
 * Logs a click, then hands the store IDs of the "KickballLegend" entry in
 * OpenGameAppStorePage.nerdGames to ConfirmDownload.CrossPromo_DownloadGame.
 */
using Nerd.Analytics;
using UnityEngine;

public class KBL_OpenStorePage : MonoBehaviour
{
    public void Open()
    {
        NerdGame currentGame = OpenGameAppStorePage.nerdGames["KickballLegend"];
        AnalyticsManager.LogClick("Kickball Legend Cross Promo - Store Opened");
        ConfirmDownload.CrossPromo_DownloadGame(currentGame.iosID, currentGame.androidID, currentGame.amazonID);
    }
}
