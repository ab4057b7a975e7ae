using System;
using System.Collections.Generic;
using UnityEngine;

public class GameMusicManager : MonoBehaviour
{
    public List<AudioClip> musics = new List<AudioClip>();
    public AudioSource audioso;

    void Start()
    {
        // The int Range upper bound is exclusive, so only musics[0] or musics[1] ever plays. The
        // list needs at least two clips.
        int rr = UnityEngine.Random.Range(0, 2);
        audioso.clip = this.musics[rr];
        audioso.volume = SoundManager.getMusicVolume();
        audioso.Play();
    }
}
