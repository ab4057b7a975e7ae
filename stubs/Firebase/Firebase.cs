// Stand-in for Firebase for Unity: FirebaseApp.CheckAndFixDependenciesAsync (a finished Task saying Available) and
// Firebase.Analytics.FirebaseAnalytics, whose calls only log. Not Google's code.
using System.Threading.Tasks;
using StandIns;

namespace Firebase
{
	public enum DependencyStatus { Available }

	public static class FirebaseApp
	{
		public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
		{
			return Task.FromResult(DependencyStatus.Available);
		}
	}
}

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public const string EventLogin = "login";

		public static void LogEvent(string name)
		{
			ServiceLoop.Log("Firebase: LogEvent " + name);
		}

		public static void SetCurrentScreen(string screenName, string screenClass)
		{
			ServiceLoop.Log("Firebase: SetCurrentScreen " + screenName + " " + screenClass);
		}
	}
}
