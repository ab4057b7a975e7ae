/*
 * Shows the reverse sensor state. For each side it keeps the highest set slot (-1 when none) and
 * colours sprites 0 up to that slot green, yellow or red. The higher of the two sides picks the
 * distance text and the beep clip. CarReverseSensor feeds UpdateUI, and gear changes call Show and
 * Hide. The change and clearing flags let another script ask for a redraw or a reset on the next
 * Update.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarReverseSensorUIController : MonoBehaviour
{
    public static CarReverseSensorUIController controllerInstance;

    public AudioSource beep;
    public AudioClip beep_1;
    public AudioClip beep_2;
    public AudioClip beep_3;
    public AudioClip beep_4;

    public GameObject container;

    public bool change = false;

    public List<UISprite> leftSprites;
    public List<UISprite> rightSprites;

    public UILabel indicatorText;

    public Color passiveColor = new Color(0, 0, 0, 255);

    /// <summary>
    /// These are the highest set slot per side, or -1 when that side has none. recalculate draws
    /// from them.
    /// </summary>
    public int _left = -1, _right = -1;

    public bool clearing = false;

    void Awake(){
        controllerInstance = this;
    }

    public void Show(){
        beep.enabled = true;
        container.SetActive(true);
        // Show only resets the sprite colours. _left, _right and the text keep their old values
        // until the next UpdateUI.
        clear();
    }

    public void Hide(){
        indicatorText.text = "-.-";
        beep.Stop();
        container.SetActive(false);
    }


    /// <summary>
    /// The clear argument is not read. This overload forces a side to -1 only when all seven of its
    /// flags are off; otherwise it keeps the earlier highest slot, then redraws.
    /// </summary>
    public void UpdateUI(bool clear, List<bool> left, List<bool> right)
    {

        if (!left[0] && !left[1] && !left[2] && !left[3] && !left[4] && !left[5] && !left[6])
        {

            _left = -1;
        }

        if (!right[0] && !right[1] && !right[2] && !right[3] && !right[4] && !right[5] && !right[6])
        {
            _right = -1;
        }


    
        recalculate();
    }

    /// <summary>
    /// Each scan keeps the last true index. For example, left flags true at 1 and 4 give _left = 4.
    /// A side with no true flag scans to 0, and the all-false check below turns that into -1, so
    /// slot 0 and "none" stay apart.
    /// </summary>
    public void UpdateUI(List<bool> left, List<bool> right)
    {
        int highestLeft, highestRight, leftIndex, rightIndex;

        leftIndex = 0;
        highestLeft = 0;
        foreach (var el in left)
        {
            if (el == true)
            {
                highestLeft = leftIndex;
            }
            ++leftIndex;
        }

        rightIndex = 0;
        highestRight = 0;
        foreach (var el in right)
        {
            if (el == true)
            {
                highestRight = rightIndex;
            }
            ++rightIndex;
        }

        _left = highestLeft;
        _right = highestRight;

        // Both lists must have at least seven entries, because indexes 0 to 6 are read directly.
        if (!left[0] && !left[1] && !left[2] && !left[3] && !left[4] && !left[5] && !left[6])
        {

            _left = -1;
        }

        if (!right[0] && !right[1] && !right[2] && !right[3] && !right[4] && !right[5] && !right[6])
        {
            _right = -1;
        }


        recalculate();
    }

	// Update is called once per frame
    void Update()
    {
        if(change){
            change = false;
            recalculate();
        }

        if(clearing){
            clearing = false;
            clear();
        }

    }
    
    private void clear(){
        foreach(var el in leftSprites){
            el.color = passiveColor;
        }

        foreach (var el in rightSprites)
        {
            el.color = passiveColor;
        }
    }

    private void clean()
    {
        foreach (var el in leftSprites)
        {
            el.color = passiveColor;
        }

        foreach (var el in rightSprites)
        {
            el.color = passiveColor;
        }
    }

    /// <summary>
    /// First resets every sprite, then lights 0.._left and 0.._right. Each sprite list needs at
    /// least the highest slot plus one entry.
    /// </summary>
    public void recalculate(){

        clear();

        if(_left > -1){
            for(int i = 0;i<= _left;i++){
                leftSprites[i].color = GetColor(i);
            }
        }

        if(_right > -1){
            for (int i = 0; i <= _right; i++)
            {
                rightSprites[i].color = GetColor(i);
            }
        }

        if(_left == -1 && _right == -1){
            beep.Stop();
            beep.clip = null;
            indicatorText.text = "-.-";
        } else {
            string text;
            // On a tie the right side wins. For example, _left 3 and _right 3 give the right
            // side's "0.6" and beep_2.
            if(_left > _right){
                text = getText(_left);
                setSound(_left);
            } else {
                text = getText(_right);
                setSound(_right);
            }
            indicatorText.text = text;

        }
    }

    /// <summary>
    /// The clip is only swapped and restarted when the slot moves into another band, so a steady
    /// band keeps playing without a restart. The bands are 0-2 beep_1, 3-4 beep_2, 5 beep_3 and 6
    /// beep_4. Any other value changes nothing.
    /// </summary>
    private void setSound(int slot){

        if(slot == 0 || slot == 1 || slot == 2){
            if(beep.clip != beep_1){
                if(beep.isPlaying){
                    beep.Stop();
                }
                beep.clip = beep_1;
                beep.Play();
            }
        }

        if (slot == 3 || slot == 4)
        {
            if (beep.clip != beep_2)
            {
                if (beep.isPlaying)
                {
                    beep.Stop();
                    
                }
                beep.clip = beep_2;
                beep.Play();
            }
        }
        if (slot == 5)
        {
            if (beep.clip != beep_3)
            {
                if (beep.isPlaying)
                {
                    beep.Stop();
                    
                }
                beep.clip = beep_3;
                beep.Play();
            }
        }

        if (slot == 6)
        {
            if (beep.clip != beep_4)
            {
                if (beep.isPlaying)
                {
                    beep.Stop();
                    
                }
                beep.clip = beep_4;
                beep.Play();
            }
        }
    }

    /// <summary>
    /// Slots 0 to 6 map to fixed texts from "1.0" down to "0.0"; any other value gives "-.-".
    /// </summary>
    private string getText(int slot){
        string text = "-.-";

        if(slot == 0){
            text = "1.0";
        }

        if (slot == 1)
        {
            text = "0.9";
        }

        if (slot == 2)
        {
            text = "0.8";
        }

        if (slot == 3)
        {
            text = "0.6";
        }

        if (slot == 4)
        {
            text = "0.4";
        }

        if (slot == 5)
        {
            text = "0.2";
        }

        if (slot == 6)
        {
            text = "0.0";
        }

        return text;
    }

    void Start(){
        beep.Stop();
    }

    /// <summary>
    /// Slots 0-2 are green, 3-4 yellow and 5-6 red; anything else gets passiveColor.
    /// </summary>
    private Color GetColor(int slot){
        Color c = passiveColor;
        if (slot == 0 || slot == 1 || slot == 2){
            c = Color.green;
        }

        if (slot == 3 || slot == 4)
        {
            c = Color.yellow;
        }

        if (slot == 5 || slot == 6)
        {
            c = Color.red;
        }

        return c;
    }


}
