/*
 * Runs a menu vehicle picker whose current choice lives in StaticManager.selected_car and is saved
 * to PlayerPrefs under "selected_car". Start restores the saved id, and the next and previous
 * handlers step it through ids 0 to 6 and then 90, where 90 stands for the entry at index 7 of
 * cars. selectCar(int) shows the matching entry of cars, then refreshes both arrow buttons through
 * TextButtonStatues and StatusChangeButtonGO, which grey out and disable an arrow at either end. A
 * second path, selectCar(GameObject), takes the id from an object's name, toggles the named car
 * fields and moves the horizontal object to an anchor transform for some ids.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainMenuCarSelector : GameBaseController
{
    public GameObject normal;
    public GameObject range;
    public GameObject monster;
    public GameObject truck;
    public GameObject horizontal;
    public GameObject car_0;
    public GameObject car_1;
    public GameObject car_2;
    public GameObject car_3;
    public GameObject car_4;
    public GameObject car_5;
    public GameObject car_6;
    public GameObject car_90;
    public List<int> car_seq = new List<int>() {0,1,2,3,4,5,6,90};
    public List<GameObject> cars = new List<GameObject>();
    public List<GameObject> locks;
    public GameObject lock_90;
    public Color enabledColor;

    public GameObject next_button;
    public GameObject prev_button;

    /// <summary>
    /// Steps forward only while the id is below cars.Count - 1, jumping from 6 straight to 90. With
    /// eight entries, Count - 1 is 7: 5 becomes 6, 6 becomes 90, and 90 is not below 7, so it
    /// stays.
    /// </summary>
    public void NextCar()
    {
        if (StaticManager.selected_car < cars.Count - 1)
        {
            if (StaticManager.selected_car == 6)
                StaticManager.selected_car = 90;
            else
                StaticManager.selected_car += 1;
        }



        // Because 90 is also at least Count - 1, reaching 90 greys out the next arrow.
        if (StaticManager.selected_car >= cars.Count - 1)
        {
            StatusChangeButtonGO(next_button, false);
        }
        else
        {
            StatusChangeButtonGO(next_button, true, true);
        }
        selectCar(StaticManager.selected_car);
    }

    public void OpenGameCenterTestScene()
    {
        Application.LoadLevel("GameCenterDemo");
    }
    /// <summary>
    /// Mirrors NextCar: 90 drops back to 6, other positive ids drop by one, and 0 stays at 0 with
    /// the previous arrow disabled.
    /// </summary>
    public void PreviousCar()
    {
        if (StaticManager.selected_car == 90)
            StaticManager.selected_car = 6;
        else if (StaticManager.selected_car > 0)
            StaticManager.selected_car -= 1;

        if (StaticManager.selected_car <= 0)
        {
            StatusChangeButtonGO(prev_button, false);
        }
        else
        {
            StatusChangeButtonGO(prev_button, true, true);
        }
        selectCar(StaticManager.selected_car);
    }

    /// <summary>
    /// Recomputes both arrows from the current id. The enabling branch passes true, so an arrow
    /// that is already on keeps its colours.
    /// </summary>
    void TextButtonStatues()
    {
        if (StaticManager.selected_car <= 0)
        {
            StatusChangeButtonGO(prev_button, false);
        }
        else
        {
            StatusChangeButtonGO(prev_button, true, true);
        }

        if (StaticManager.selected_car >= cars.Count - 1)
        {
            StatusChangeButtonGO(next_button, false);
        }
        else
        {
            StatusChangeButtonGO(next_button, true, true);
        }

    }

    /// <summary>
    /// With enableIfItsDisabled set, status is ignored and the button is only ever switched on, with
    /// colours changed only if it was off. The first child must carry the UILabel.
    /// </summary>
    void StatusChangeButtonGO(GameObject g, bool status, bool enableIfItsDisabled = false)
    {
        if (enableIfItsDisabled)
        {
            if (!g.transform.GetComponent<UIButton>().enabled)
            {
                g.transform.GetComponent<UIButton>().enabled = true;
                UILabel l = g.transform.GetChild(0).GetComponent<UILabel>();
                l.color = enabledColor;
                l.effectColor = enabledColor;
            }
        }
        else
        {
            g.transform.GetComponent<UIButton>().enabled = status;
            UILabel l = g.transform.GetChild(0).GetComponent<UILabel>();
            // A disabled arrow's label and its effect turn grey. An enabled one uses enabledColor
            // from the inspector.
            l.color = (!status) ? Color.gray : enabledColor;
            l.effectColor = (!status) ? Color.gray : enabledColor;
        }
    }




    void Start()
    {
        // Defaults to 0 when nothing is saved. Only disabling calls happen here; selectCar then
        // runs TextButtonStatues, which turns on any arrow that should be active.
        StaticManager.selected_car = PlayerPrefs.GetInt("selected_car", 0);
        if (StaticManager.selected_car <= 0)
        {
            StatusChangeButtonGO(prev_button, false);
        }

        if (StaticManager.selected_car >= cars.Count - 1)
        {
            StatusChangeButtonGO(next_button, false);
        }

        selectCar(StaticManager.selected_car);
    }


    public void SwitchCarCam() { }

    /// <summary>
    /// carId is an index into cars, except 90, which shows the entry at index 7. Any other value with
    /// no matching index hides every vehicle. The choice is saved on each call.
    /// </summary>
    public void selectCar(int carId)
    {
        StaticManager.selected_car = carId;

        PlayerPrefs.SetInt("selected_car", carId);
        int index = 0;
        foreach (GameObject g in cars)
        {
            // Checked before the index match so that id 90, which no index equals, still shows the
            // entry at index 7.
            if (StaticManager.selected_car == 90)
            {
                if (index == 7)
                    g.SetActive(true);
                else if (g.active)
                    g.SetActive(false);
            }
            else if (index == StaticManager.selected_car)
            {
                g.SetActive(true);
            }
            else if (g.active)
            {
                g.SetActive(false);
            }
            index++;
        }
        TextButtonStatues();
    }

    public void selectCar(GameObject g)
    {

        // Read before anything is saved, so the horizontal object moves only when the id actually
        // changes.
        int previouscar = PlayerPrefs.GetInt("selected_car", 0);
        hideall(g.transform.name);
        SwitchCarCam();
        // The object's name must be a plain integer. int.Parse throws otherwise, after hideall has
        // already switched the cars.
        StaticManager.selected_car = int.Parse(g.transform.name);

        if (StaticManager.selected_car != previouscar)
        {
            // Ids 0 to 3 share the normal anchor, but horizontal is moved there only when coming
            // from 4. For example, going from 5 to 2 leaves it at the monster anchor.
            if (StaticManager.selected_car == 0 || StaticManager.selected_car == 1 || StaticManager.selected_car == 2 || StaticManager.selected_car == 3)
            {
                if (previouscar == 4)
                {
                    horizontal.transform.position = normal.transform.position;
                    horizontal.transform.localRotation = normal.transform.localRotation;
                }
            }

            // Ids 4, 5 and 6 each move horizontal to their own anchor (range, monster, truck). Id
            // 90 moves nothing.
            if (StaticManager.selected_car == 4)
                if (previouscar != 4)
                {
                    horizontal.transform.position = range.transform.position;
                    horizontal.transform.localRotation = range.transform.localRotation;
                }

            if (StaticManager.selected_car == 5)
                if (previouscar != 5)
                {
                    horizontal.transform.position = monster.transform.position;
                    horizontal.transform.localRotation = monster.transform.localRotation;
                }
            if (StaticManager.selected_car == 6)
                if (previouscar != 6)
                {
                    horizontal.transform.position = truck.transform.position;
                    horizontal.transform.localRotation = truck.transform.localRotation;
                }

        }

        // Saved under the same key that selectCar(int) and Start use. This path does not refresh
        // the arrow buttons.
        PlayerPrefs.SetInt("selected_car", int.Parse(g.transform.name));
    }

    /// <summary>
    /// Uses exact string comparison, so only the name "5" shows car_5. A name such as "05" matches
    /// nothing and hides all eight fields.
    /// </summary>
    void hideall(string carName)
    {

        if (!carName.Equals("0"))
            car_0.SetActive(false);
        else
            car_0.SetActive(true);
        if (!carName.Equals("1"))
            car_1.SetActive(false);
        else
            car_1.SetActive(true);
        if (!carName.Equals("2"))
            car_2.SetActive(false);
        else
            car_2.SetActive(true);
        if (!carName.Equals("3"))
            car_3.SetActive(false);
        else
            car_3.SetActive(true);
        if (!carName.Equals("4"))
            car_4.SetActive(false);
        else
            car_4.SetActive(true);
        if (!carName.Equals("5"))
            car_5.SetActive(false);
        else
            car_5.SetActive(true);
        if (!carName.Equals("6"))
            car_6.SetActive(false);
        else
            car_6.SetActive(true);
        if (!carName.Equals("90"))
            car_90.SetActive(false);
        else
            car_90.SetActive(true);
    }
    public void sr() { }

    void Update()
    {

    }
}
