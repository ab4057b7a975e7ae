/*
 * Carries a car sideways on a panel. When a qualifying car enters the trigger, a delayed
 * StartAnimation is armed; it welds the panel to the car's Rigidbody with a FixedJoint, stops the
 * car, and tweens the panel's local x from 2.3 to 5.65 over time_animation_total seconds. When the
 * tween completes, the joint is destroyed and the car is restarted through StaticManager. The
 * trigger callbacks keep inPlatform, which decides whether the delayed start still happens, and
 * activated makes the whole ride one-shot.
 */
using UnityEngine;
using GoEase;

public class Platform_4_Controller : MonoBehaviour
{
    public float time_animation_total = 2f;
    public float time_seqs_first_activation = 3f;
    public GameObject panel;
    public GameObject direk_ler;
    bool activated;

    FixedJoint fj;

    void Start()
    {
        ResetAnimation();
        activated = false;
    }

    GoTween tween;
    GoTween tween2;
    private GameObject otherGO;
    private bool inPlatform;
    private bool istriggered;
    private FixedJoint tempHinge;

    private void OnDestroy()
    {
        Go.removeTween(tween);
        Go.removeTween(tween2);
    }

    private void StartAnimation()
    {
        Debug.Log("StartAnimation");
        // Returns when OnTriggerExit cleared inPlatform during the delay. activated stays true,
        // and nothing here sets it back to false after Start, so this platform will not arm again.
        if(!inPlatform) {return;} 
        Debug.Log("StartAnimation do");

        Debug.Log(otherGO.transform.name.ToString());
        fj = panel.transform.gameObject.AddComponent<FixedJoint>();
        fj.connectedBody = otherGO.transform.GetComponent<Rigidbody>();
        StaticManager.StopCar(otherGO);
        activated = true;

        panel.transform.localPosition = new Vector3(2.3f , panel.transform.localPosition.y, panel.transform.localPosition.z);
        var positionProperty = new PositionTweenProperty(new Vector3(5.65f, panel.transform.localPosition.y, panel.transform.localPosition.z), false, true);

        // Destroying the joint on completion frees the car's Rigidbody before
        // StaticManager.StartCar runs. tween2 carries no properties and only runs alongside for
        // the same time.
        var config = new GoTweenConfig()
            .addTweenProperty(positionProperty)
            .onComplete(f => { Destroy(fj); StaticManager.StartCar(otherGO);});

        var config2 = new GoTweenConfig()
            ;

        //platform animation
        tween = new GoTween(panel.transform, time_animation_total, config);
        tween2 = new GoTween(direk_ler.transform, time_animation_total, config2);

        Go.addTween(tween);
        Go.addTween(tween2);
    }


    private void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.transform.gameObject.name);
		if(!activated)
		{
            // A collider qualifies by the game_truck name prefix, a name containing shadow_patch,
            // or the Car tag. Its object must also carry a ColliderPatch, whose carController
            // object becomes otherGO, the body that is jointed, stopped and restarted.
            if(other.transform.gameObject.name.StartsWith("game_truck")
            || other.transform.gameObject.name.Contains("shadow_patch")
            || other.transform.gameObject.tag == "Car")
            {
                otherGO = other.transform.gameObject.GetComponent<ColliderPatch>().carController.transform.gameObject;
                Debug.Log("triggered :" + otherGO.transform.name);
                Invoke("StartAnimation", time_seqs_first_activation);
                inPlatform = true;
                activated = true;
            }
		}
    }

    void OnTriggerStay(Collider other)
    {
    }

    void OnTriggerExit(Collider other)
    {
        // Until the ride starts (the joint exists), leaving the trigger clears inPlatform, so
        // StartAnimation leaves a car that drove away during the delay.
        if(fj == null)
        {
        inPlatform = false;     
        }
        Debug.Log("inPlatform false " + transform.name + " : " + other.transform.name);
    }

    public void ResetAnimation()
    {
        panel.transform.localPosition = new Vector3(2.3f , panel.transform.localPosition.y, panel.transform.localPosition.z);
        direk_ler.transform.localScale = new Vector3(1.862303f , 1.229848f, 1.862303f);
    }

    private void Update()
    {
    }
}
