using UnityEngine;

/// <summary>
/// Keeps the back button disabled for a countdown each time the panel is enabled.
/// </summary>
public class ThemeUnlockTipsContainerBackButton : MonoBehaviour {

    /// <summary>
    /// Decremented in place, and set back to its start value each time the panel is enabled. The
    /// button is enabled when the count reaches 0.
    /// </summary>
    public int second = 5;

    private int seconds = 60;
    private int start_second;

    public UILabel label;
    public UILabel label2;
	public  BoxCollider bc;
    public  UIButton bt;
    public AnimatedAlpha aa;

    void Awake() {
        start_second = second;
    }

    void OnEnable() {
        second = start_second;
        bc.enabled = false;
        label.transform.gameObject.SetActive(true);
        bt.SetState(UIButtonColor.State.Disabled,true);
        InvokeRepeating("Countdown",1f,1f);
        label.text = second.ToString();
    }

    void Countdown() {
        second--;

        if(second == 0) {
            CancelInvoke("Countdown");
           	bc.enabled = true;
            label.transform.gameObject.SetActive(false);
            bt.SetState(UIButtonColor.State.Normal,true);
            aa.alpha = 1;
            aa.enabled = true;
        }
        label.text = second.ToString();
    }
}
