/*
 * Swings direk about its local z axis between 0 and -75 degrees in an endless loop, started from
 * outside through tick, startWaitAnimation and StartAnimation. Start builds a child AudioSource
 * for the tick sound and registers it in the GameManager's game_sounds list. StartAnimation snaps
 * direk to one end according to start_type and enters the loop at seq_1 or seq_2. Each sequence
 * tweens for time_animation_total seconds, removes its finished tween, and schedules the other one
 * by Invoke.
 */
using UnityEngine;

using GoEase;
using BayatGames.SaveGameFree;
using BayatGames.SaveGameFree.Examples;

public class Platform_5_Controller : MonoBehaviour
{
    public float time_animation_total = 2f;
    public float time_seqs_first_activation = 3f;

    public float time_seq_wait = 2f;
    
    private float new_time_seq_wait = 1f;
    
    
    public GameObject direk;

    public AudioClip tick_sound;
    public AudioClip anim_done_sound;

    public int start_type;

    public WaitAnimationController wait_controller;

    private GameObject soundObject;

    void Start()
    {
        Debug.LogWarning("start");
        // Overrides the value set on the component.
        time_seqs_first_activation = 2f;
        ResetAnimation();
        soundObject = new GameObject("AnimSound");
        soundObject.transform.position = this.transform.position;
        soundObject.transform.rotation = this.transform.rotation;
        soundObject.transform.parent = this.transform;
        soundObject.AddComponent<AudioSource>();
        soundObject.GetComponent<AudioSource>().minDistance = 5;
        // The source is parented here so it follows the platform. Its volume is a third of the sfx
        // volume, read once at Start.
        soundObject.GetComponent<AudioSource>().volume = SoundManager.getSfxVolume() / 3;

        soundObject.GetComponent<AudioSource>().clip = tick_sound;
        soundObject.GetComponent<AudioSource>().loop = false;
        soundObject.GetComponent<AudioSource>().playOnAwake = false;
        // Requires a GameObject named GameManager that carries a GameManager component when Start
        // runs.
        GameObject.Find("GameManager").transform.GetComponent<GameManager>().game_sounds.Add(soundObject.GetComponent<AudioSource>());
    }

    public void tick()
    {
        Debug.LogWarning("tick");
        soundObject.GetComponent<AudioSource>().PlayOneShot(tick_sound);
    }
    public void animationDone()
    {
        Debug.LogWarning("animation done");

    }

    public bool activated;
    GoTween tween_1;
    GoTween tween_2;

    private void OnDestroy()
    {
        Go.removeTween(tween_1);
        Go.removeTween(tween_2);
    }

    public void startWaitAnimation()
    {
        Debug.LogWarning("start wait animation");
        var f_activation_time = time_seqs_first_activation;
        var f_wait_time = time_seq_wait;
        wait_controller.SetAnimationTotalTimeAndPlay(2f);
    }

    public void StartAnimation()
    {
                
        Debug.LogWarning("start Animation");
        // After the snap, the first tween targets the angle direk already has. With the defaults,
        // start_type 0 therefore rests 2 + 5 = 7 s at -75 before swinging to 0. After that, each
        // cycle is: swing 2 s, rest 1 s at 0, swing 2 s, rest 5 s at -75, for 10 s in all.
        if(start_type == 0)
        {
        direk.transform.localRotation = Quaternion.Euler(direk.transform.localEulerAngles.x, direk.transform.localEulerAngles.y, -75);
        seq_1();
        }else{
        direk.transform.localRotation = Quaternion.Euler(direk.transform.localEulerAngles.x, direk.transform.localEulerAngles.y, 0);
        seq_2();
        }
    }

    public void ResetAnimation()
    {
    }

    public void seq_2()
    {
        Debug.LogWarning("seq_2");
        var roateProperty = new RotationTweenProperty(new Vector3(direk.transform.localEulerAngles.x, direk.transform.localEulerAngles.y, 0), false, true);
        
        var config = new GoTweenConfig()
        .addTweenProperty(roateProperty)
        .onComplete(f => 
            { 
                // Invoke finds seq_1 and seq_2 by name, so renaming either one stops the loop.
                Invoke("seq_1", new_time_seq_wait);
                Go.removeTween(f);
            })
        ;

        //platform animation
        tween_1 = new GoTween(direk.transform, time_animation_total, config);
        Go.addTween(tween_1);
    }

    public void seq_1()
    {
        Debug.LogWarning("seq_1");

        var roateProperty = new RotationTweenProperty(new Vector3(direk.transform.localEulerAngles.x, direk.transform.localEulerAngles.y, -75), false, true);
        
        var config = new GoTweenConfig()
        .addTweenProperty(roateProperty)
        .onComplete(f => 
            { 
                // The rest at -75 is a literal 5 s, apart from time_seq_wait.
                Invoke("seq_2", 5);
                Go.removeTween(f);
            })
        ;

        //platform animation
        tween_2 = new GoTween(direk.transform, time_animation_total, config);
        Go.addTween(tween_2);
    }

    private void Update()
    {
    }
}
