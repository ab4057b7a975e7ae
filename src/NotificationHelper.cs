/*
 * Stores a push registration ID and, two seconds later, sends it once per run to the AdManager's
 * static URL as a query string with the device and app fields.
 */
using UnityEngine;
using System;
using System.Collections;




public class NotificationHelper : MonoBehaviour {
	
	private string _regId = "";

	
	void Start_(){
		
	}
	
	private string getText(int a){
		return "";
	}
	
	

	
	
	IEnumerator WaitForRequest(WWW www)
    {
        yield return www;
    }
	

	void sendId(){
		// The sent flag is set before the device ID check, so an empty device ID still blocks any
		// later attempt during this run.
		if(StaticManager.push_code_sent){
			return;
		}
		try{
			AdNetworkController ac=GameObject.Find("AdManager").transform.GetComponent<AdNetworkController>();
			StaticManager.push_code_sent=true;
			if(ac.deviceId.Length>0){
				WWW www = new WWW(ac.url_static+"?d="+ac.deviceId+"&task=savePushId&push="+_regId+"&market="+ac._market+"&b="+ac.bundle+"&v="+ac.version+"&vc="+ac.version_code);
        	  	StartCoroutine(WaitForRequest(www));
			}
		}catch(UnityException e){
			Debug.Log("Exception:"+e);
		}
	}
	
	protected void SendRegistrationId(string providerName, string registrationId)
	{
		 _regId=registrationId;
		 // Invoke calls sendId by name after 2 seconds, by which time the latest registration ID
		 // is in _regId.
		 Invoke("sendId",2f);	

	}

	void eee(){
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
}
