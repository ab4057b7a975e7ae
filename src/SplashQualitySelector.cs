/*
 * Runs the first-run quality choice on the splash scene, then opens "anamenu". Awake picks the
 * language and, if no choice is saved, shows the selection panel; otherwise it goes straight on to
 * load "anamenu". Select_hi and Select_low write a preset of quality keys and show the Next
 * button. Next_To_Play records that the choice is made, starts the loading labels and loads the
 * menu asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashQualitySelector : MonoBehaviour {
	public GameObject low_checkmark;
	public GameObject hi_checkmark;
	public GameObject nextButton;
	public GameObject container;

	private AudioSource s;
	public AudioSource ss;
    public GameObject LoaderGO;
    public GameObject Label_1;
    public GameObject Label_2;
    public GameObject Label_3;
	
	public void Select_hi()
	{

		low_checkmark.SetActive(false);
		hi_checkmark.SetActive(true);
		nextButton.SetActive(true);
		
		PlayerPrefs.SetString("qsettings_aa", "disabled");
		PlayerPrefs.SetString("qsettings_bloom", "enabled");
		PlayerPrefs.SetString("qsettings_cameraeffect", "enabled");
		PlayerPrefs.SetString("qsettings_vsync", "enabled");
		PlayerPrefs.SetString("qsettings_qmode", "quality_hi");


        // s is assigned only in Awake's first-run branch, which is also the only path that shows
        // these buttons.
        s.Play();
    }
	
	
	public void Select_low()
	{

		low_checkmark.SetActive(true);
		hi_checkmark.SetActive(false);
		nextButton.SetActive(true);
		
		PlayerPrefs.SetString("qsettings_aa", "disabled");
		PlayerPrefs.SetString("qsettings_bloom", "disabled");
		PlayerPrefs.SetString("qsettings_cameraeffect", "disabled");
		PlayerPrefs.SetString("qsettings_vsync", "disabled");
		PlayerPrefs.SetString("qsettings_qmode", "quality_normal");

	    s.Play();
    }
	
	public void Next_To_Play()
	{
		ss.Play();
		container.transform.GetComponent<UIPanel>().alpha = 0.0f;
		container.SetActive(false);
        startLoader();
		// Once this key exists, both this Awake and SplashPatch skip the selection.
		PlayerPrefs.SetInt("quality_selected_in_splash",1);
        SceneManager.LoadSceneAsync("anamenu");
    }

	void Awake () {
        string sysLang = StaticManager.getLanguage();
        if (sysLang == "tr" || sysLang == "en" || sysLang == "de" || sysLang == "it" || sysLang == "fr" || sysLang == "ru" || sysLang == "es")
        {
            Localization.language = sysLang;
            PlayerPrefs.SetString("lang", sysLang);
        }
        else
        {
            // An unsupported system language stores "en" but leaves Localization.language as it
            // was.
            PlayerPrefs.SetString("lang", "en");
        }

        if ( ! PlayerPrefs.HasKey("quality_selected_in_splash")) {

			s = transform.GetComponent<AudioSource>();
            container.SetActive (true);
            return;
	    }

        SceneManager.LoadSceneAsync("anamenu");
	
	}
	
	// Use this for initialization
	void Start () {
	

	}

    private void startLoader()
    {
        LoaderGO.SetActive(true);
        Loader_pass_1();
        // Invoke finds these methods by name, so the strings must match them; the labels switch at
        // 0, 1 and 2 seconds.
        Invoke("Loader_pass_2", 1f);
        Invoke("Loader_pass_3", 2f);
    }

    private void Loader_pass_1()
    {
        Label_1.SetActive(true);
        Label_2.SetActive(false);
        Label_3.SetActive(false);
    }

    private void Loader_pass_2()
    {
        Label_1.SetActive(false);
        Label_2.SetActive(true);
        Label_3.SetActive(false);
    }

    private void Loader_pass_3()
    {
        Label_1.SetActive(false);
        Label_2.SetActive(false);
        Label_3.SetActive(true);
    }
}
