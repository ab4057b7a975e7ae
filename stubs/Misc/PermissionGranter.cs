// Stand-in for the PartaGames Android permission plugin (PartaGames.Android.PermissionGranterUnity): every permission
// is reported granted, on the player loop a frame later. Not PartaGames' code.
using System;
using StandIns;

namespace PartaGames.Android
{
	public static class PermissionGranterUnity
	{
		public static void GrantPermission(string permission, Action<string, bool> callback)
		{
			ServiceLoop.Log("PartaGames: GrantPermission " + permission + " -> granted");
			if (callback != null)
				ServiceLoop.Post(() => callback(permission, true));
		}
	}
}
