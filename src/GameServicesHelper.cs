/*
 * Reports game-service achievements for the local player from the saved theme and level, and holds
 * helpers for loading a remote image and turning byte arrays into text. TestAchievement acts only
 * when game services are available and the local user is authenticated. It sends each unlock
 * through UnlockAchievement to ReportProgressWithGlobalID, which reports full progress and logs
 * the asynchronous outcome. LoadAsset is a coroutine that hands a texture, or null, to its
 * callback. The set_ methods decode the bytes they receive with GetString and log them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using VoxelBusters.Utility;


public class GameServicesHelper : MonoBehaviour
{
	public static int theme_1;
	public static int theme_2;
	public static int theme_3;
	public static int theme_4;

	Texture2D Photo;


	[SerializeField]
	public GameObject GamecenterContainer;
	[SerializeField]
	public GameObject singinButton;

	[SerializeField]
	public UITexture tex;
	[SerializeField]
	public UITexture avatar;

	public static void TestAchievement()
	{
		if(NPBinding.GameServices.IsAvailable())
		{
			if (NPBinding.GameServices.LocalUser.IsAuthenticated) {

				// Both values default to 0 when nothing is saved, so a fresh install reads as
				// theme 0, level 0.
				int l = PlayerPrefs.GetInt ("load_level",0);
				int t = PlayerPrefs.GetInt ("load_theme",0);
				Debug.Log ("Achievement test ! theme:" + t.ToString () + " level:" + l.ToString ());	
				if (t == 0 && l == 4) {
					Debug.Log ("Triggered unlock achievement first_5_level_completed");
					UnlockAchievement ("first_5_level_completed");
				}
				// Each theme achievement fires on reaching level 50 of theme 0 or level 40 of a
				// later theme, or on being in the following theme at all. For example, t=1 and
				// l=45 reports both theme_2_unlocked and theme_3_unlocked in one call. An existing
				// PlayerPrefs key skips the report.
				if ((t == 0 && l >= 50) || t == 1) {
					if(!PlayerPrefs.HasKey("theme_2_unlocked")){
						Debug.Log ("Triggered unlock achievement theme_2_unlocked");
						UnlockAchievement ("theme_2_unlocked");
					}
				}
				if ((t == 1 && l >= 40) || t == 2) {
					if(!PlayerPrefs.HasKey("theme_3_unlocked")){
						Debug.Log ("Triggered unlock achievement theme_3_unlocked");
						UnlockAchievement ("theme_3_unlocked");
					}
				}
				if ((t == 2 && l >= 40) || t == 3) {
					if(!PlayerPrefs.HasKey("theme_4_unlocked")){
						Debug.Log ("Triggered unlock achievement theme_4_unlocked");
						UnlockAchievement ("theme_4_unlocked");
					}
				}
				if ((t == 3 && l >= 40) || t == 4) {
					if(!PlayerPrefs.HasKey("theme_5_unlocked")){
						Debug.Log ("Triggered unlock achievement theme_5_unlocked");
						UnlockAchievement ("theme_5_unlocked");
					}
				}
				if ((t == 4 && l >= 40) || t == 5) {
					if(!PlayerPrefs.HasKey("theme_6_unlocked")){
						Debug.Log ("Triggered unlock achievement theme_6_unlocked");
						UnlockAchievement ("theme_6_unlocked");
					}
				}
				if ((t == 5 && l >= 40) || t == 6) {
					if(!PlayerPrefs.HasKey("theme_7_unlocked")){
						Debug.Log ("Triggered unlock achievement theme_7_unlocked");
						UnlockAchievement ("theme_7_unlocked");
					}
				}
			}
		}
	}
		
	/// <summary>
	/// Reports 100 as the percentage, so the achievement is sent as fully complete in one step.
	/// </summary>
	static void ReportProgressWithGlobalID (string _achievementGID)
	{			
		//Set percentage completed: an unlock reports all the steps, 100%
		double _progress = 100;	
		
		//... Report progress with global ID
		NPBinding.GameServices.ReportProgressWithGlobalID(_achievementGID, _progress, 
		                                                          (bool _status, string _error) => {
			// Runs when the service answers, possibly frames later. _progress is captured so the
			// log shows the value that was sent.
			if (_status)
			{
				Debug.Log(string.Format("Request to report progress of achievement with GID= {0} finished successfully.", _achievementGID));
				Debug.Log(string.Format("Percentage completed= {0}.", _progress));
			}
			else
			{
				Debug.Log(string.Format("Request to report progress of achievement with GID= {0} failed.", _achievementGID));
				Debug.Log(string.Format("Error= {0}.", _error.GetPrintableString()));
			}
		});	
	}

	static void UnlockAchievement(string achievementGID){

		ReportProgressWithGlobalID (achievementGID);
	}
	


	void Start()
	{
	}		

	void run(){
		Debug.Log ("run started");
	}

	/// <summary>
	/// Must be started with StartCoroutine. The callback always runs exactly once, with null on
	/// failure or timeout.
	/// </summary>
	IEnumerator LoadAsset(string url, System.Action<Texture2D> result)
	{
		WWW www = new WWW(url);
		float elapsedTime = 0.0f;
		while(!www.isDone)
		{
			elapsedTime += Time.deltaTime;

			// Summing Time.deltaTime measures scaled game time. On timeout the loop exits with
			// isDone still false, and the check below treats that as a failure.
			if(elapsedTime >= 10.0f)
			{
				break;
			}

			yield return null;
		}

		if (!www.isDone || !string.IsNullOrEmpty(www.error))
		{
			Debug.LogError ("Load Failed :" + www.error);	
			result (null);
		}
		else {
			// The texture is created at 72x60 and then filled by LoadImageIntoTexture with the
			// downloaded image.
			Texture2D t = new Texture2D (72, 60);
			www.LoadImageIntoTexture(t);
			result (t);

		}
	}
	IEnumerator LoadImage() {
		yield return null;
	}
	void LoginResult(bool success)
	{
	}
	//------
	public void Show_ac(){
	}
	public void Show_LD(){
	}
		
	public void Logout(){
	}

	public void singIn(){
	}

	public void SaveCloud(){ 
	}
	public void LoadCloud(){ 
	}

	public void set_theme_0(byte[] data){
		Debug.Log ("theme_0"+GetString (data));
	}
	public void set_theme_1(byte[] data){
		Debug.Log ("theme_1"+GetString (data));
	}
	public void set_theme_2(byte[] data){
		Debug.Log ("theme_2"+GetString (data));
	}
	public void set_theme_3(byte[] data){
		Debug.Log ("theme_3"+GetString (data));
	}
	public void set_theme_4(byte[] data){
		Debug.Log ("theme_4"+GetString (data));
	}
	public void set_theme_90(byte[] data){
		Debug.Log ("theme_90"+GetString (data));

	}
	public void set_sright(byte[] data){
		Debug.Log ("sright"+GetString (data));
	}

	private static byte[] GetBytes(string str) {
		// Copies the raw UTF-16 code units, two bytes per char in machine byte order, so "abc"
		// becomes 6 bytes.
		byte[] bytes = new byte[str.Length * sizeof(char)];
		System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
		return bytes;
	}

	private static string GetString(byte[] bytes) {
		// Reverses GetBytes by halving the byte count into chars. For example, 6 bytes yield 3
		// chars.
		char[] chars = new char[bytes.Length / sizeof(char)];
		System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
		return new string(chars);
	}
}
