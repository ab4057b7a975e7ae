/*
 * Lets a tester download a level file over HTTP with WWW, show its progress in a UILabel, save the
 * file to persistentDataPath and open the level_loader_0 scene. Start sets
 * StaticManager.levelTesterMode. getLevelFile sets the file name in StaticManager, starts the
 * request and a coroutine that writes the text to disk if the request has no error, and raises
 * download_task. While the flag is set, Update polls the same request each frame. Once the request
 * is done, Update clears the flag and starts the scene load.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Net;
using System.ComponentModel;

public class LevelTesterController : MonoBehaviour {
	
	public string remoteFILE = "http://192.168.1.136/test.bytes";
	
	public GameObject controoler;
	public GameObject uii;
	public UILabel label;
	private WWW www;
	/// <summary>
	/// Gates the polling in Update. getLevelFile sets it, and Update clears it once the request is
	/// done, so the scene load starts only once per download.
	/// </summary>
	private bool download_task = false;
	private int endTime;
	private int timeLeft;
	
	private bool run_level = false;
	
	void Start()
	{
		StaticManager.levelTesterMode = true;
	}
	
	public void restart()
	{

	}
	public void clear()
	{
		// File.Delete does not throw when the file is absent, so clearing twice is harmless.
		System.IO.File.Delete(Application.persistentDataPath + "/test.bytes");
		label.text = "cleared !";
	}
	public void getLevelFile()
	{
		Debug.Log ("getLevelFile");
		StaticManager.leveltestname = "test.bytes";
		Debug.Log(remoteFILE);
		www =  new WWW(remoteFILE);
		download_task = true;
		StartCoroutine(WaitForRequestLevelLoad(www));
	}
	
	private void ProgressChanged(System.Object sender, DownloadProgressChangedEventArgs e)
	{
		label.text = " %" + e.ProgressPercentage;
	}
	
	private void Completed(System.Object sender, AsyncCompletedEventArgs e)
	{
		StartCoroutine (LevelLoad ());

	}
	private IEnumerator bekle()
	{

		label.text = "file deleting in 2 sec ";
		
		yield return new WaitForSeconds(2);
		
		
	}
	
	
	private IEnumerator WaitForRequestLevelLoad(WWW www) {
		
		yield return www;
		
		
		if (www.error == null) 
		{
			Debug.Log("LOGLA:WWW:done");
			Debug.Log ("LOGLA:WWW Ok!: " + www.text);
			
			System.IO.File.WriteAllText(Application.persistentDataPath + "/" + StaticManager.leveltestname, www.text);
			Debug.Log ("LOGLA:" +Application.persistentDataPath + "/" + StaticManager.leveltestname);
			
		} else {
			Debug.Log ("LOGLA:WWW Error: "+ www.error);
		}    
	}

	IEnumerator LevelLoad()
	{
		
		UnityEngine.AsyncOperation async =	Application.LoadLevelAsync("level_loader_0");
		yield return async;
		Debug.Log("Loading complete");
	}
	

	void Update(){
		if (download_task) {
			if (!www.isDone){
				// progress runs from 0 to 1, so 0.42 shows " % 42".
				float percent = www.progress * 100;
				label.text = " % " + percent.ToString();
			}else {
				download_task = false;
				// Starts whether or not the request reported an error, since only isDone is
				// checked.
				StartCoroutine(LevelLoad());
				endTime = (int)(Time.time + 5);
				label.text = "level downloaded !";
			}
			
		}
		
	}
}
