/*
 * Controls for a demo scene. Each enable_ method turns on one of six indicator objects and turns
 * off the other five. Each spawn_car_ method turns on one of six cars, turns off the rest, and
 * passes the chosen car's transform to s.setTarget. Cars are switched on and off, not created.
 * Start asks for 60 frames per second.
 */
using UnityEngine;

public class ControllerDemoHelper : MonoBehaviour
{
    public Transform spawnPoint;

    /// <summary>
    /// All six indicator fields must be assigned, because every enable_ method calls SetActive on
    /// each of them.
    /// </summary>
    public GameObject ok_sol;
    public GameObject ok_sag;

    public GameObject d_sol;
    public GameObject d_sag;

    public GameObject a_sag;
    public GameObject a_sol;

    public SmoothFollowC s;


    /// <summary>
    /// Every spawn_car_ method sets all six cars, so each field must be assigned.
    /// </summary>
    public GameObject car_1;
    public GameObject car_2;
    public GameObject car_3;
    public GameObject car_4;
    public GameObject car_5;
    public GameObject car_90;
    
    public void enable_ok_sol(){
        ok_sol.SetActive(true);
        ok_sag.SetActive(false);
        d_sol.SetActive(false);
        d_sag.SetActive(false);
        a_sag.SetActive(false);
        a_sol.SetActive(false);
    }

    public void enable_ok_sag()
    {
        ok_sol.SetActive(false);
        ok_sag.SetActive(true);
        d_sol.SetActive(false);
        d_sag.SetActive(false);
        a_sag.SetActive(false);
        a_sol.SetActive(false);
    }

    public void enable_d_sol()
    {
        ok_sol.SetActive(false);
        ok_sag.SetActive(false);
        d_sol.SetActive(true);
        d_sag.SetActive(false);
        a_sag.SetActive(false);
        a_sol.SetActive(false);
    }

    public void enable_d_sag()
    {
        ok_sol.SetActive(false);
        ok_sag.SetActive(false);
        d_sol.SetActive(false);
        d_sag.SetActive(true);
        a_sag.SetActive(false);
        a_sol.SetActive(false);
    }

    public void enable_a_sag()
    {
        // Calls are in a different order from the methods above, but the end state follows the
        // same one-on, five-off rule.
        a_sag.SetActive(true);
        a_sol.SetActive(false);
        ok_sol.SetActive(false);
        ok_sag.SetActive(false);
        d_sol.SetActive(false);
        d_sag.SetActive(false);
    }

    public void enable_a_sol()
    {
        a_sag.SetActive(false);
        a_sol.SetActive(true);
        ok_sol.SetActive(false);
        ok_sag.SetActive(false);
        d_sol.SetActive(false);
        d_sag.SetActive(false);
    }

	
    /// <summary>
    /// By the time setTarget runs, the chosen car is the only one of the six left active.
    /// </summary>
    public void spawn_car_1()
    {
        car_1.SetActive(true);
        car_2.SetActive(false);
        car_3.SetActive(false);
        car_4.SetActive(false);
        car_5.SetActive(false);
        car_90.SetActive(false);
        s.setTarget(car_1.transform);
    }
    public void spawn_car_2()
    {
        car_1.SetActive(false);
        car_2.SetActive(true);
        car_3.SetActive(false);
        car_4.SetActive(false);
        car_5.SetActive(false);
        car_90.SetActive(false);
        s.setTarget(car_2.transform);
    }
    public void spawn_car_3()
    {
        car_1.SetActive(false);
        car_2.SetActive(false);
        car_3.SetActive(true);
        car_4.SetActive(false);
        car_5.SetActive(false);
        car_90.SetActive(false);
        s.setTarget(car_3.transform);
    }
    public void spawn_car_4()
    {
        car_1.SetActive(false);
        car_2.SetActive(false);
        car_3.SetActive(false);
        car_4.SetActive(true);
        car_5.SetActive(false);
        car_90.SetActive(false);
        s.setTarget(car_4.transform);
    }
    public void spawn_car_5()
    {
        car_1.SetActive(false);
        car_2.SetActive(false);
        car_3.SetActive(false);
        car_4.SetActive(false);
        car_5.SetActive(true);
        car_90.SetActive(false);
        s.setTarget(car_5.transform);
    }
    public void spawn_car_90()
    {
        car_1.SetActive(false);
        car_2.SetActive(false);
        car_3.SetActive(false);
        car_4.SetActive(false);
        car_5.SetActive(false);
        car_90.SetActive(true);
        s.setTarget(car_90.transform);
    }

    void Start()
    {
        // This target is ignored while vSync is on, because the vSync setting then controls the
        // frame rate.
        Application.targetFrameRate = 60;
           
    }
}
