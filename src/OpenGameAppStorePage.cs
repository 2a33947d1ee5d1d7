/*
 * A static table from a game's key to its store ids, filled when the class is first used.
 */
using System.Collections.Generic;

public static class OpenGameAppStorePage
{
    //the cross promoted games by key
    public static Dictionary<string, NerdGame> nerdGames = new Dictionary<string, NerdGame>
    {
        {"KickballLegend", new NerdGame { iosID = "1114025174", androidID = "com.Nerd.KickballLegend", amazonID = "com.Nerd.KickballLegend.underground" }}
    };
}
