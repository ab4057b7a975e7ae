/*
 * Shows a wait sprite, plays its animation once at a speed derived from a requested time, and
 * forwards tick and finish calls to the parent controller; AnimationDone blocks replays.
 */
using UnityEngine;

public class WaitAnimationController : MonoBehaviour
{
    private Animator _animator;

    public SpriteRenderer _sprite_renderer;

    public Platform_5_Controller parent_controller;

    private float _time;

    private bool played;

    private void Start()
    {
        _animator = GetComponent<Animator>();
    }

    public void SetAnimationTotalTimeAndPlay(float time)
    {
        // Once AnimationDone has run, later calls do nothing.
        if (played)
        {
            return;
        }

        // Speed is inversely proportional to time: time 4 gives speed 0.5.
        _time = 2f / time;
        _sprite_renderer.enabled = true;
        // The sprite appears immediately, but the animation starts 1.5 seconds later.
        Invoke("Continue", 1.5f);
    }

    public void startTick()
    {
        parent_controller.tick();
    }

    public void countTick()
    {
        parent_controller.tick();
    }

    public void finishTick()
    {
        parent_controller.animationDone();
    }

    private void Continue()
    {
        _animator.speed = _time;
        _animator.Play("SpriteWaitAnimation");
    }

    public void AnimationDone()
    {
        played = true;
        transform.gameObject.SetActive(false);
    }

    public void SetEnable()
    {
    }

    private void Update()
    {
    }
}
