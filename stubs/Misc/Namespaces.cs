// Stand-in for plugins whose namespaces the game's scripts only import: UTNotifications, BayatGames.SaveGameFree and
// BayatGames.SaveGameFree.Examples. Nothing of theirs is used, so each namespace holds only an internal marker.
// Not those vendors' code.
namespace UTNotifications
{
	internal static class NamespaceMarker { }
}

namespace BayatGames.SaveGameFree
{
	internal static class NamespaceMarker { }
}

namespace BayatGames.SaveGameFree.Examples
{
	internal static class NamespaceMarker { }
}
