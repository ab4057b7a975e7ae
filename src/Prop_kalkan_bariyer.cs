/*
 * Moves this object up and down forever. time_seqs_first_activation seconds after Start, it
 * records its world position. Then seq_1 tweens y up by 0.728 and seq_2 tweens it back to the
 * recorded y, each over time_animation_total seconds and followed by a time_seq_wait pause before
 * the other runs. With the defaults, one full cycle takes 2 + 2 + 2 + 2 = 8 s.
 */
using UnityEngine;

public class Prop_kalkan_bariyer : MonoBehaviour
{
    public float time_animation_total = 2f;//speed
    public float time_seqs_first_activation = 3f;
    public float time_seq_wait = 2f;
    public bool activated;

    public void tick()
    {
    }

    void Start()
    {
        ResetAnimation();
        Invoke("StartAnimation", time_seqs_first_activation);
    }

    private Vector3 start_pos;
    public void StartAnimation()
    {
                
        start_pos = transform.position;
        ResetAnimation();
        seq_1();
    }

    public void seq_2()
    {
        // x and z are read again on every call, so only y is driven, and sideways moves made by
        // other code are kept.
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
        var shieldUp = new PositionTweenProperty(new Vector3(transform.position.x, start_pos.y + 0.728f, transform.position.z));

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
