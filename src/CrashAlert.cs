/*
 * Plays a crash notice: DoAnimation starts the TweenScale and TweenPosition and shows the text,
 * then animDone rewinds the scale tween and schedules ClearText to hide everything.
 */
using UnityEngine;

public class CrashAlert : MonoBehaviour {

	public TweenScale tw;
	public TweenPosition ps;

	public GameObject textContainer;
	// Use this for initialization
	void Start () {
	}


	void go(){
		tw.Play ();
		ps.enabled = true;
		textContainer.SetActive (true);
	}

	public void DoAnimation(){
		tw.enabled = true;
		ps.enabled = true;
		textContainer.SetActive (true);
	}
	
	public void animDone(){

		Debug.Log("animDone");
		tw.ResetToBeginning();
		tw.enabled = false;
		// Invoke finds ClearText by its name, so the text stays up one more second and renaming
		// ClearText breaks the hide.
		Invoke("ClearText",1f);
	}


	void ClearText(){
		ps.ResetToBeginning();
		ps.enabled = false;
		textContainer.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
