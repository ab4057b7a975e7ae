// Stand-in for the VoxelBusters Native Plugins game services (Game Center / Play Games): a local sign-in whose player
// name and id come from GAME_PLAYER_NAME (default "Player") and GAME_PLAYER_ID (default "local-player"), and
// achievements kept in memory. Callbacks come on the player loop a frame later. Not VoxelBusters' code.
using System;
using System.Collections.Generic;
using StandIns;
using UnityEngine;

namespace VoxelBusters.NativePlugins.GameServices
{
	internal static class NamespaceMarker { }
}

namespace VoxelBusters.NativePlugins
{
	public enum eLeaderboardTimeScope { }

	public class Leaderboard
	{
		Leaderboard() { }
	}

	public class User
	{
		internal User() { }

		// A blank square texture stands in for the profile picture.
		public void GetImageAsync(Action<Texture2D, string> onCompletion)
		{
			ServiceLoop.Log("NativePlugins: User.GetImageAsync");
			if (onCompletion != null)
				ServiceLoop.Post(() => onCompletion(new Texture2D(64, 64), null));
		}
	}

	public class LocalUser : User
	{
		internal LocalUser() { }

		public bool IsAuthenticated { get; private set; }
		public string Name { get; private set; }
		public string Identifier { get; private set; }

		public void Authenticate(Action<bool, string> onCompletion)
		{
			ServiceLoop.Log("NativePlugins: LocalUser.Authenticate");
			// Always succeeds in this stub, with no sign-in prompt, while the plugin's sign-in can
			// fail and report an error string.
			ServiceLoop.Post(() =>
			{
				IsAuthenticated = true;
				Name = ServiceLoop.Setting("GAME_PLAYER_NAME", "Player");
				Identifier = ServiceLoop.Setting("GAME_PLAYER_ID", "local-player");
				onCompletion?.Invoke(true, null);
			});
		}

		public void SignOut(Action<bool, string> onCompletion)
		{
			ServiceLoop.Log("NativePlugins: LocalUser.SignOut");
			ServiceLoop.Post(() =>
			{
				IsAuthenticated = false;
				Name = null;
				Identifier = null;
				onCompletion?.Invoke(true, null);
			});
		}

		public override string ToString()
		{
			return string.Format("[LocalUser: Name={0}, Identifier={1}, IsAuthenticated={2}]", Name, Identifier, IsAuthenticated);
		}
	}

	public class Achievement
	{
		internal readonly string globalId;
		internal readonly double percentageCompleted;

		internal Achievement(string globalId, double percentageCompleted)
		{
			this.globalId = globalId;
			this.percentageCompleted = percentageCompleted;
		}

		public override string ToString()
		{
			return string.Format("[Achievement: GlobalID={0}, PercentageCompleted={1}]", globalId, percentageCompleted);
		}
	}

	public class AchievementDescription
	{
		internal readonly string globalId;

		internal AchievementDescription(string globalId) { this.globalId = globalId; }

		public override string ToString()
		{
			return string.Format("[AchievementDescription: GlobalID={0}]", globalId);
		}
	}

	// The component behind NPBinding.GameServices (on the stand-ins' hidden object).
	public class GameServicesBinding : MonoBehaviour
	{
		readonly LocalUser localUser = new LocalUser();
		readonly Dictionary<string, double> progress = new Dictionary<string, double>();

		public LocalUser LocalUser { get { return localUser; } }

		// Unity's Behaviour.isActiveAndEnabled, which the engine stand-in does not hold.
		public bool isActiveAndEnabled { get { return this != null && enabled && gameObject.activeInHierarchy; } }

		/// <summary>
		/// Always true here, whatever the platform or service state, unlike the plugin, which
		/// checks whether the game service is available.
		/// </summary>
		public bool IsAvailable() { return true; }

		public int GetNoOfStepsForCompletingAchievement(string globalId) { return 1; }

		public Achievement CreateAchievementWithGlobalID(string globalId)
		{
			double p;
			progress.TryGetValue(globalId, out p);
			return new Achievement(globalId, p);
		}

		public void ReportProgressWithGlobalID(string globalId, double percentageCompleted, Action<bool, string> onCompletion)
		{
			ServiceLoop.Log("NativePlugins: ReportProgressWithGlobalID " + globalId + " " + percentageCompleted + "%");
			double old;
			if (!progress.TryGetValue(globalId, out old) || percentageCompleted > old)
				progress[globalId] = percentageCompleted;
			if (onCompletion != null)
				ServiceLoop.Post(() => onCompletion(true, null));
		}

		public void LoadAchievements(Action<Achievement[], string> onCompletion)
		{
			// Lists only the progress reported to this binding, kept in memory, so it starts empty
			// in each run, unlike the plugin, which loads achievements from the service.
			List<Achievement> list = new List<Achievement>();
			foreach (KeyValuePair<string, double> p in progress)
				list.Add(new Achievement(p.Key, p.Value));
			if (onCompletion != null)
				ServiceLoop.Post(() => onCompletion(list.ToArray(), null));
		}

		public void LoadAchievementDescriptions(Action<AchievementDescription[], string> onCompletion)
		{
			AchievementMetadata[] metadata = NPSettings.GameServicesSettings.AchievementMetadataCollection;
			AchievementDescription[] descriptions = Array.ConvertAll(metadata, m => new AchievementDescription(m.GlobalID));
			if (onCompletion != null)
				ServiceLoop.Post(() => onCompletion(descriptions, null));
		}

		public void ShowAchievementsUI(Action<string> onCompletion)
		{
			ServiceLoop.Log("NativePlugins: ShowAchievementsUI (" + progress.Count + " achievements reported)");
			if (onCompletion != null)
				ServiceLoop.Post(() => onCompletion(null));
		}
	}
}
