/*
 * Moves this object up and down forever. time_seqs_first_activation seconds after Start, it
 * records its world position. Then seq_1 tweens y up by 0.501 and seq_2 tweens it back, each over
 * time_animation_total seconds and followed by a time_seq_wait pause. With the defaults, one cycle
 * is 8 s.
 */
using UnityEngine;

public class Prop_kalkan_kutu : MonoBehaviour
{
    public float time_animation_total = 2f;//speed
    public float time_seqs_first_activation = 3f;
    public float time_seq_wait = 2f;

    private Vector3 start_pos;
    void Start()
    {
        ResetAnimation();
        Invoke("StartAnimation", time_seqs_first_activation);
    }

    /// <summary>
    /// This file reaches StartAnimation only through the delayed Invoke in Start, so start_pos is
    /// captured once, after that delay.
    /// </summary>
    private void StartAnimation()
    {
                
        start_pos = transform.position;
        ResetAnimation();
        seq_1();
    }

    public void seq_2()
    {
        var shieldUp = new PositionTweenProperty(new Vector3(transform.position.x, start_pos.y, transform.position.z));
        
        var config = new GoTweenConfig()
        .addTweenProperty(shieldUp)
        .onComplete(f => 
            { 
                Invoke("seq_1", time_seq_wait);
            })
        ;

        //platform animation
        Go.addTween(new GoTween(transform, time_animation_total, config));
    }

    public void seq_1()
    {
        var shieldUp = new PositionTweenProperty(new Vector3(transform.position.x, start_pos.y + 0.501f, transform.position.z));

        var config = new GoTweenConfig()
        .addTweenProperty(shieldUp)
        .onComplete(f => 
            { 
                Invoke("seq_2", time_seq_wait);
            })
        ;

        //platform animation
        Go.addTween(new GoTween(transform, time_animation_total, config));
    }

    public void ResetAnimation()
    {
    }

    private void Update()
    {

    }
}
