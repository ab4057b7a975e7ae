using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// Plays one randomly chosen clip on start. Random.Range with ints excludes Count, so every index
/// is valid; an empty list throws.
/// </summary>
public class GameMusicSelector : MonoBehaviour {

	public List<AudioClip> clips = new List<AudioClip>() ;

	// Use this for initialization
	void Start () {
		int index = Random.Range (0, clips.Count);
		transform.GetComponent<AudioSource>().clip = clips[index];
		transform.GetComponent<AudioSource>().Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
