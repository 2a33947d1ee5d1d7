// Stand-in for Google Play Games (not the plugin): only the namespaces the game imports, each
// marked by an empty internal type; nothing in them is used.
namespace GooglePlayGames { internal static class Namespace { } }
namespace GooglePlayGames.BasicApi { internal static class Namespace { } }
namespace GooglePlayGames.BasicApi.Multiplayer { internal static class Namespace { } }
