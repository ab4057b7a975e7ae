/*
 * Raises or lowers a panel while stretching a second object's scale, once, a fixed delay after
 * something enters this object's trigger. ResetAnimation puts both objects at the starting pose
 * for start_type, and OnTriggerEnter arms a single delayed call. StartAnimation snaps the panel to
 * that pose again, then starts two parallel tweens of time_animation_total seconds, held in tween
 * and tween2, which OnDestroy removes from Go. Releasing key A runs StartAnimation directly, and
 * releasing Z runs ResetAnimation.
 */
using UnityEngine;

using GoEase;

public class Platform_3_Controller : MonoBehaviour
{
    public float time_animation_total = 2f;
    public float time_seqs_first_activation = 3f;
    public GameObject panel;
    public GameObject direk_ler;

    /// <summary>
    /// A value of 0 moves the panel from local y -2.64 up to -0.889 and tweens the y scale of
    /// direk_ler from about 0.073 to about 0.80. Any other value moves the panel from -0.889 down
    /// to -2.64 and tweens the y scale to 1.
    /// </summary>
    public int start_type;

    private GoTween tween;
    private GoTween tween2;

	private bool activated;


    void Start()
    {
        ResetAnimation();
    }

    private void OnDestroy()
    {
        Go.removeTween(tween);
        Go.removeTween(tween2);
    }

    public void ResetAnimation()
    {
        activated = false;
        if(start_type == 0)
        {
         panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, -2.64f, panel.transform.localPosition.z);
         direk_ler.transform.localScale = new Vector3(1, 0.07303321f, 1);
        }else{
         panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, -0.889f, panel.transform.localPosition.z);
         direk_ler.transform.localScale = new Vector3(1, 0.06303321f, 1);           
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("trigger enter " + other.transform.gameObject.layer.ToString());

		// Any collider on any layer arms the delay. activated stays true until ResetAnimation
		// clears it, so later entries during or after the ride start nothing.
		if(!activated)
		{
			activated = true;
			Invoke("StartAnimation", time_seqs_first_activation);
		}
    }

    private void StartAnimation()
    {
                
        Debug.Log("StartAnimation");
        // The snap to the start height makes the tween begin from a known y, even when the A key
        // restarts it after an earlier ride.
        if(start_type == 0)
        {
        panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, -2.64f, panel.transform.localPosition.z);
        }else{
        panel.transform.localPosition = new Vector3(panel.transform.localPosition.x, -0.889f, panel.transform.localPosition.z);
        }

        if(start_type == 0)
        {
            positionProperty = new PositionTweenProperty(new Vector3(panel.transform.localPosition.x, -0.889f, panel.transform.localPosition.z), false, true);
            scaleProperty = new ScaleTweenProperty(new Vector3(1, 0.8008278f, 1));
        }else{
            positionProperty = new PositionTweenProperty(new Vector3(panel.transform.localPosition.x,  -2.64f, panel.transform.localPosition.z), false, true);
            scaleProperty = new ScaleTweenProperty(new Vector3(1, 1f, 1));
        }

        var config = new GoTweenConfig()
            .addTweenProperty(positionProperty)
            .onComplete(f => { });

        var config2 = new GoTweenConfig()
            .addTweenProperty(scaleProperty)
            ;

        //platform animation
        tween = new GoTween(panel.transform, time_animation_total, config);
        tween2 = new GoTween(direk_ler.transform, time_animation_total, config2);

        Go.addTween(tween);
        Go.addTween(tween2);
    }

    private PositionTweenProperty positionProperty;
    private ScaleTweenProperty scaleProperty;

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.A))
        {
            StartAnimation();
        }
        if (Input.GetKeyUp(KeyCode.Z))
        {
            ResetAnimation();
        }
    }
}
