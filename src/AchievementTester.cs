using UnityEngine;
using VoxelBusters.Utility;

/// <summary>
/// Test helper: pressing T or Y reports full progress for two theme achievements.
/// </summary>
public class AchievementTester : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.T))
		{
			ReportProgressWithGlobalID("theme_2_unlocked");
		}

		if (Input.GetKeyUp(KeyCode.Y))
		{
			ReportProgressWithGlobalID("theme_3_unlocked");
		}
	}

	private void ReportProgressWithGlobalID(string _achievementGID)
	{
		// Reports all the steps done, 100 percent, as the game's unlocks do.
		double _progress = 100.0;
		// The callback logs the outcome; success also logs the percentage sent.
		NPBinding.GameServices.ReportProgressWithGlobalID(_achievementGID, _progress, delegate(bool _status, string _error)
		{
			if (_status)
			{
				AddNewResult(string.Format("Request to report progress of achievement with GID= {0} finished successfully.", _achievementGID));
				AppendResult(string.Format("Percentage completed= {0}.", _progress));
			}
			else
			{
				AddNewResult(string.Format("Request to report progress of achievement with GID= {0} failed.", _achievementGID));
				AppendResult(string.Format("Error= {0}.", _error.GetPrintableString()));
			}
		});
	}

	private void AddNewResult(string s)
	{
		Debug.Log(s);
	}

	private void AppendResult(string s)
	{
		Debug.Log(s);
	}
}
