/*
 * Groups five achievement IDs and one leaderboard ID as named string constants in a static class,
 * so Google Play Games code can refer to them by name.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

public static class HHgpg
{
    /// <summary>
    /// Being const, each value is copied into referencing code at compile time.
    /// </summary>
    public const string achievement_elegant_giesha = "YOUR_ACHIEVEMENT_ELEGANT_GIESHA_ID";
    public const string leaderboard_worlds_best_hoppers = "YOUR_LEADERBOARD_WORLDS_BEST_HOPPERS_ID";
    public const string achievement_sumo_pants = "YOUR_ACHIEVEMENT_SUMO_PANTS_ID";
    public const string achievement_wasabi = "YOUR_ACHIEVEMENT_WASABI_ID";
    public const string achievement_enter_the_dragon = "YOUR_ACHIEVEMENT_ENTER_THE_DRAGON_ID";
    public const string achievement_tip_top = "YOUR_ACHIEVEMENT_TIP_TOP_ID";
}
