/*
 * Spins light_cone without end once StartAnimation is called. It shows flare and light_cone and
 * tweens light_cone's rotation toward (0, 359, 0) over time_animation_total seconds. On completion
 * it removes that tween and calls StartAnimation again, building a fresh tween each turn.
 */
using UnityEngine;
using GoEase;

public class Rotated_Light_Controller : MonoBehaviour
{
    public float time_animation_total = 0.7f;//speed
    public Transform light_cone;
    public Transform flare;
    public Transform light_top;
    private AbstractGoTween tween;

    public AudioClip beep_sound;

    void Start()
    {
           
    }

    public void StartAnimation()
    {
        flare.transform.gameObject.SetActive(true);
        light_cone.transform.gameObject.SetActive(true);
        RotationTweenProperty rotate;
        rotate = new RotationTweenProperty(new Vector3(0, 359, 0), true, false);

        var config = new GoTweenConfig();
        config.loopType = GoLoopType.RestartFromBeginning;
        config
        .addTweenProperty(rotate)
        .onComplete(f => 
            { 
                // Removing the finished tween first means the field tween always refers to the
                // latest one.
                Go.removeTween(f);
                StartAnimation();
            })
        ;
        tween = new GoTween(light_cone, time_animation_total, config);
        Go.addTween(tween);
    }

    public void Rotate_Light(int seconds)
    {

    }
}
