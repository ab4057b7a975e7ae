/*
 * Runs a level's opening sequence. Start fills the level labels from the scene name. A countdown
 * in 0.4 second steps then clears the intro UI and starts the car, while two panels slide off
 * screen and a set of renderers fades out. The fade in Update runs from StartAnima until the slide
 * tween finishes.
 */
using UnityEngine;
using System.Collections.Generic;

public class StartAnim : MonoBehaviour {

    public GameObject a1,a2,button_pause,button_cam_select;
    public UILabel levelString,levelString2,levelString3,levelNumber;

    public Transform backimage,backimage2;
    public GameObject orn;

    public GameManager gmanager;

    int countdown = 3;
    public List<Renderer> renderer_objects = new List<Renderer>();
	public float anim_total_time = 3.0f;

	bool anim_active = false;
    void Start()
    {
        int level = PlayerPrefs.GetInt("load_level", 0);
        level++;
        // The scene name must hold an integer right after its first underscore. For example,
        // level_4 gives level 5 and the text 005, because numbers below 100 are zero-padded to
        // three digits.
        level = int.Parse(Application.loadedLevelName.Split('_')[1]);
        level++;
        string levelText = "";
        if (level < 10)
            levelText = "00" + level.ToString();
        if (level > 9 && level < 100)
            levelText = "0" + level.ToString();
        if (level > 99)
            levelText = level.ToString();

        string levelWord = Localization.Get("key_level");
        gmanager.uiManager.level_label.transform.GetComponent<UILabel>().text = levelWord + " :" + levelText;
        levelString.text = levelText;

        StartAnima();
    }


    void AnimFinished()
    {
        a1.SetActive(false);
        a2.SetActive(false);
        anim_active = false;
    }

    void StartAnima()
    {
        Countdown();
        // The renderers fade in Update until AnimFinished.
        anim_active = true;

        // These are absolute local end positions at x = ±2500. Each slide lasts anim_total_time
        // minus 2 seconds, which is 1 s at the default, so a setting of 2 or less leaves no
        // positive duration.
        PositionTweenProperty prop1 = new PositionTweenProperty(new Vector3(2500, 0, a2.transform.position.z), false, true);
        PositionTweenProperty prop2 = new PositionTweenProperty(new Vector3(-2500, 0, a1.transform.position.z), false, true);
        GoTweenConfig cog1 = new GoTweenConfig();
        GoTweenConfig cog2 = new GoTweenConfig();
        cog1.addTweenProperty(prop1);
        cog2.addTweenProperty(prop2);
        // Only the a2 tween ends the sequence, hiding both panels and stopping the fade.
        cog1.onComplete((abs => AnimFinished()));

        GoTween tw = new GoTween(a2.transform, anim_total_time-2.0f, cog1);
        GoTween tw2 = new GoTween(a1.transform, anim_total_time - 2.0f, cog2);
        Go.addTween(tw);
        Go.addTween(tw2);
    }
    void removeTexts()
    {
        levelString.transform.gameObject.SetActive(false);
        levelNumber.transform.gameObject.SetActive(false);
        levelString2.transform.gameObject.SetActive(false);
        levelString3.transform.gameObject.SetActive(false);

        button_pause.transform.gameObject.SetActive(true);
        button_cam_select.transform.gameObject.SetActive(true);

        backimage.transform.gameObject.SetActive(false);
        backimage2.transform.gameObject.SetActive(false);
        gmanager.active_car_controller();
    }
    void Countdown()
    {
        // The counter starts at 3 and drops before it is shown, so the label reads 2, then 1 after
        // 0.4 s, and the intro is removed at 0 after 0.8 s.
        countdown--;
        levelNumber.text = countdown.ToString();
        if (countdown == 0)
        {
            removeTexts();
        }
        else
        {
            Invoke("Countdown", 0.4f);

        }

    }
	void Update()
	{
		if (anim_active) {
			foreach (Renderer r in renderer_objects) {
				// Each frame the alpha moves deltaTime*anim_total_time of the way to 0, which is
				// about 5% per frame at 60 fps with the default of 3.
				float a = Mathf.Lerp (r.material.color.a, 0.0f, Time.deltaTime * anim_total_time);
				r.material.color = new Color (r.material.color.r, r.material.color.g, r.material.color.b, a);
			}
		}
	}
}
