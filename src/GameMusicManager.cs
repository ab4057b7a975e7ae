using System;
using System.Collections.Generic;
using UnityEngine;

public class GameMusicManager : MonoBehaviour
{
    public List<AudioClip> musics = new List<AudioClip>();
    public AudioSource audioso;

    void Start()
    {
        // The int Range upper bound is exclusive, so any clip of the list can play.
        int index = UnityEngine.Random.Range(0, musics.Count);
        audioso.clip = this.musics[index];
        audioso.volume = SoundManager.getMusicVolume();
        audioso.Play();
    }
}
