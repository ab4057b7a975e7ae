/*
 * Signs the player in to the platform game service and shows their profile picture in a UITexture.
 * Start checks that the service is available, then authenticates if no user is signed in or the
 * signed-in user has no name. Otherwise it goes straight to UpdateUI, which in two scenes shows
 * the GameServiceUI panel and initialises CloudManager. ExtractGID runs at the end of Start in
 * every case. The avatar path runs LoadImage, then resimcek half a second later, then
 * displayAvatar as the image request's callback, and SignOut clears the stored sign-in state and
 * the saved avatar file.
 */
using VoxelBusters.NativePlugins;
using VoxelBusters.Utility;
using UnityEngine;
using System.Collections;
using System.IO;
using System;

public class GameCenterManager : MonoBehaviour 
{

	#region Protected Fields


	[SerializeField]
	[Header("Leaderboard Properties")]
	private eLeaderboardTimeScope	m_timeScope;
	[SerializeField]
	private int						m_maxScoreResults 			= 20;

	private Leaderboard				m_curLeaderboard			= null;
	private string					m_curLeaderboardGID			= null;
	private int						m_curLeaderboardGIDIndex	= -1;
	/// <summary>
	/// These lists start as empty arrays, so a read before ExtractGID finds zero entries instead of
	/// null.
	/// </summary>
	private	string[]				m_leaderboardGIDList		= new string[0];
	
	private string					m_curAchievementGID			= null;
	private int						m_curAchievementGIDIndex	= -1;
	private	string[]				m_achievementGIDList		= new string[0];
	
	/// <summary>
	/// The avatar is shown by replacing the mainTexture of this texture's material, not by
	/// assigning a new material.
	/// </summary>
	public UITexture AvatarImage;

	public TweenScale avatarAnimation;

	#endregion
	/// <summary>
	/// Coroutine that yields one frame per pass for as long as Social.localUser.image stays null.
	/// It then schedules resimcek after 0.5 seconds instead of calling it directly.
	/// </summary>
	IEnumerator LoadImage()
    {
    	Debug.Log("GameCenterManager:LoadImage");
        while (Social.localUser.image == null)
        { 
            yield return null; 
        }
        
        Invoke("resimcek", .5f);

        
    } 
    /// <summary>
    /// File.ReadAllBytes throws when the file is missing, which is why displayAvatar checks
    /// File.Exists first. The 1x1 texture is resized by LoadImage to the decoded image's size. An
    /// active object named "GameServiceUI" with a UIPanel must exist for the refresh.
    /// </summary>
    void LoadAvatarFromLocal(string filename)
	{
		Debug.Log("GameCenterManager:avatar path : "+filename);
        Texture2D texture;
        
        
        byte[] fileData = File.ReadAllBytes (filename);
        
        Debug.Log("GameCenterManager:LoadAvatarFromLocal + "+filename+" size:"+fileData.Length);
        texture = new Texture2D (1, 1);
        texture.LoadImage (fileData);

        AvatarImage.material.mainTexture = texture;
        avatarAnimation.enabled = true;
        
        UIPanel tempui;
        tempui = GameObject.Find("GameServiceUI").GetComponent<UIPanel>();
        tempui.Refresh();
	}
	
    
    private void displayAvatar(Texture2D _texture , string _error)
    {
    
    	Debug.Log("GameCenterManager:displayAvatar");
    	
    	
    	// The animation is enabled before the branches, so it plays even when the download failed.
    	// The panel is refreshed after all three outcomes.
    	avatarAnimation.enabled = true;
    	// A saved avatar.png takes priority over the downloaded texture. A failed download is
    	// logged and keeps the current texture.
    	if (File.Exists(avatarFile())){
        
        Debug.Log("GameCenterManager:avatar from local");
        LoadAvatarFromLocal (avatarFile());
        
        }else if (_texture == null){
        
        Debug.Log("GameCenterManager:avatar download failed: " + _error);
        
        }else{
        
        Debug.Log("GameCenterManager:avatar from url");
        AvatarImage.material.mainTexture = _texture;
        
        }
    	UIPanel tempui;
		tempui = GameObject.Find("GameServiceUI").GetComponent<UIPanel>();
		tempui.Refresh();
     
    }
    
    
        /// <summary>
        /// Assigns whatever texture arrives, null included, and ignores _error and any saved file.
        /// displayAvatar, not this method, is the callback that resimcek passes.
        /// </summary>
        private void olddisplayAvatar(Texture2D _texture, string _error)
    {	
    	Debug.Log("GameCenterManager displayAvatar");
    	AvatarImage.material.mainTexture = _texture;
    	avatarAnimation.enabled = true;
    	UIPanel tempui;
		tempui = GameObject.Find("GameServiceUI").GetComponent<UIPanel>();
		tempui.Refresh();
	 
     
    }
    
    /// <summary>
    /// LocalUser is cast to the plugin's User type to reach GetImageAsync, which reports back
    /// through displayAvatar.
    /// </summary>
    private void resimcek()
    {
      ((User)NPBinding.GameServices.LocalUser).GetImageAsync (displayAvatar);
    }
#region Unity Methods


	/// <summary>
	/// Requests Android's external-storage write permission. The result arrives in
	/// PermissionGrantedCallback, which only logs it.
	/// </summary>
	public void GrantStorage()
	{
    PartaGames.Android.PermissionGranterUnity.GrantPermission("android.permission.WRITE_EXTERNAL_STORAGE",
        PermissionGrantedCallback);
	}


    public void PermissionGrantedCallback(string permission, bool isGranted)
    {
        string resultString = "\nPermission granted: " + permission + ": " + (isGranted ? "Yes" : "No");
        Debug.Log("GameCenterManager : "+resultString);
        

    }

	void Start () 
	{
		
		if (IsAvailable())
		{
			
			
			Debug.Log("awake authenticated");
			if (!IsAuthenticated())
			{
		
			
				AuthenticateUser();
			
			}
			else
			{
			string userDetails = string.Format("IsAuthenticated Local user details= {0}.", NPBinding.GameServices.LocalUser);
			
			// A user who counts as authenticated but has a null Name goes through authentication
			// again and does not reach UpdateUI on this path.
			if (NPBinding.GameServices.LocalUser.Name==null)
			{
			 Debug.Log("session patlak !");
			 AuthenticateUser();
			}
			else
			{
			UpdateUI();	
			}
			
			Debug.Log(userDetails);
			
			Debug.Log("! Username:[" +NPBinding.GameServices.LocalUser.Name+"]");
			}
		
		}
		
		Debug.Log("start authenticated");
		
		
		
		// ExtractGID reads plugin settings, not the live service, so it runs even when the service
		// is unavailable.
		ExtractGID();
		
	}
	#endregion
	
	#region Extract Data

	/// <summary>
	/// Copies each GlobalID in settings order, so index i in each list matches entry i in the
	/// settings collection. An empty collection gives a zero-length list.
	/// </summary>
	private void ExtractGID()
	{
		// Get all gid
		LeaderboardMetadata[]	_leaderboardCollection	= NPSettings.GameServicesSettings.LeaderboardMetadataCollection;
		int						_leaderboardCount		= _leaderboardCollection.Length;

		m_leaderboardGIDList	= new string[_leaderboardCount];

		for (int _iter = 0; _iter < _leaderboardCount; _iter ++)
		{
			m_leaderboardGIDList[_iter]	= _leaderboardCollection[_iter].GlobalID;
		}

		AchievementMetadata[]	_achievementCollection	= NPSettings.GameServicesSettings.AchievementMetadataCollection;
		int						_achievementCount		= _achievementCollection.Length;

		m_achievementGIDList	= new string[_achievementCount];
		
		for (int _iter = 0; _iter < _achievementCount; _iter ++)
		{
			m_achievementGIDList[_iter]	= _achievementCollection[_iter].GlobalID;
		}
	}
	#endregion

	#region API Calls

	
	

	private bool IsAvailable()
	{
		// See whether plugin is ready to be used
		return NPBinding.GameServices.IsAvailable();
	}

	private bool IsAuthenticated()
	{
		// First need to authenticate local user
		return NPBinding.GameServices.LocalUser.IsAuthenticated;
	}

	/// <summary>
	/// The callback logs every outcome, but only a success stores the user's details, sets
	/// "Gamecenter_Logged" to 1 and calls UpdateUI. A failure changes no prefs.
	/// </summary>
	private void AuthenticateUser()
	{
		NPBinding.GameServices.LocalUser.Authenticate((bool _success, string _error) =>
		                                              {
			// Add results
			AddNewResult( "Local user authentication finished.");
			AppendResult( string.Format ("Error= {0}.", _error.GetPrintableString())  );							
			
			if (_success) 
			{
				AppendResult( string.Format ("Local user details= {0}.", NPBinding.GameServices.LocalUser)	);
				// Name and Identifier are stored for use without the plugin; one not loaded yet is
				// stored empty.
				PlayerPrefs.SetString("Gamecenter_Name",NPBinding.GameServices.LocalUser.Name ?? "");
				PlayerPrefs.SetString("Gamecenter_Identifier",NPBinding.GameServices.LocalUser.Identifier ?? "");
				PlayerPrefs.SetInt("Gamecenter_Logged",1);
				
				
				
				UpdateUI();
				
				
				
			}
		});
	}

	/// <summary>
	/// AddNewResult and AppendResult both just write to the Unity log. Callers use the first to
	/// start a result and the second for its details.
	/// </summary>
	protected void AddNewResult(string _result)
	{
		// Show result
		Debug.Log(_result);
		
	}

	protected void AppendResult(string _result)
	{
		// Append result
		Debug.Log(_result);
	}


	#endregion

	#region Other API Interactions

	private void ShowAchievementsUI()
	{
		AddNewResult( "Sending request to show achievements view.");
	
		NPBinding.GameServices.ShowAchievementsUI((string _error) =>
		                                          {
			// Add result
			AddNewResult("Achievements view dismissed.");
			AppendResult( string.Format ("Error= {0}.", _error.GetPrintableString()) );	
		});
	}

	private Achievement CreateAchievementWithGlobalID(string _achievementGID)
	{
		return NPBinding.GameServices.CreateAchievementWithGlobalID(_achievementGID);
	}

	private int GetNoOfStepsForCompletingAchievement(string _achievementGID)
	{
		return NPBinding.GameServices.GetNoOfStepsForCompletingAchievement(_achievementGID);
	}

	private void LoadAchievementDescriptions()
	{
		NPBinding.GameServices.LoadAchievementDescriptions((AchievementDescription[] _descriptions, string _error) =>
		                                                   {
			// Add result
			AddNewResult("Request to load achievement descriptions finished.");
			AppendResult( string.Format ("Error= {0}.", _error.GetPrintableString()) );	

			if (_descriptions != null)
			{
				int _descriptionCount	= _descriptions.Length;
				AppendResult(string.Format("Total loaded descriptions= {0}.", _descriptionCount));

				for (int _iter = 0; _iter < _descriptionCount; _iter ++)
				{
					AppendResult(string.Format("[Index {0}]: {1}", _iter, _descriptions[_iter]));
				}
			}
		});
	}

	private void LoadAchievements()
	{
		NPBinding.GameServices.LoadAchievements((Achievement[] _achievements, string _error) =>
		                                        {
			// Add result
			AddNewResult("Request to load achievements finished.");
			AppendResult( string.Format ("Error= {0}.", _error.GetPrintableString()) );	

			if (_achievements != null)
			{
				int _achievementCount	= _achievements.Length;
				AppendResult(string.Format("Total loaded achievements= {0}.", _achievementCount));

				for (int _iter = 0; _iter < _achievementCount; _iter ++)
				{
					AppendResult(string.Format("[Index {0}]: {1}", _iter, _achievements[_iter]));
				}
			}
		});
	}

	private void ReportProgressWithGlobalID(string _achievementGID)
	{
		// Reports the achievement complete, 100%, as the game's unlocks do.
		double _progress		= 100.0;

		NPBinding.GameServices.ReportProgressWithGlobalID(_achievementGID, _progress, (bool _status, string _error) =>
			{
				// Show result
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

	
	
	
	/// <summary>
	/// The same path is read by displayAvatar and deleted by SignOut, so the avatar saved on disk
	/// is tied to the signed-in user.
	/// </summary>
	private string avatarFile(){
	
	 return Application.persistentDataPath + "/avatar.png";
	
	}
	
	
	/// <summary>
	/// On success, this removes the stored name, identifier, avatar and logged flag, deletes the
	/// avatar file, sets "avatar_download_delay" to 1 and sets "cloud_status" to 0. On failure only
	/// the error is logged and every pref and file stays as it was.
	/// </summary>
	private void SignOut()
	{
		NPBinding.GameServices.LocalUser.SignOut((bool _success, string _error) =>
		                                         {
			// Show result
			if (_success)
			{
			
				PlayerPrefs.DeleteKey("Gamecenter_Name");
				PlayerPrefs.DeleteKey("Gamecenter_Identifier");
				
				if (File.Exists(avatarFile())){
					File.Delete(avatarFile());
					Debug.Log("Avatar temp image deleted !");
				}
				PlayerPrefs.SetInt("avatar_download_delay",1);
				PlayerPrefs.DeleteKey("Gamecenter_Avatar");
				PlayerPrefs.DeleteKey("Gamecenter_Logged");
				
				PlayerPrefs.SetInt("cloud_status",0);
				AddNewResult("Local user is signed out successfully!");
				
			}
			else
			{
				AddNewResult("Request to signout local user failed.");
				AppendResult( string.Format ("Error= {0}.", _error.GetPrintableString()) );	
			}
		});
	}

	
	/// <summary>
	/// Does nothing outside the "anamenu" and "GameCenterDemo" scenes. If no GameServiceUI object
	/// is found, the panel is not shown and CloudManager.Instance.init is not called either.
	/// </summary>
	private void UpdateUI()
	{

		Debug.Log("UpdateUI");
		if (Application.loadedLevelName.Equals("anamenu") || Application.loadedLevelName.Equals("GameCenterDemo"))
		{
        GameObject temp = GameObject.Find("GameServiceUI");
        if (temp!=null)
        {
        temp.transform.GetComponent<GameCenterManagerUIHelper>().show();
        
        CloudManager.Instance.init();
        }
        
        }
	}
	#endregion
}
