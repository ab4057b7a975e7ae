/*
 * Hides the game UI on Start and schedules Seq_1 after start_wait seconds; Seq_1 only increments a
 * private counter.
 */
using UnityEngine;

public class OrbitTutorialManager : MonoBehaviour
{
    public Sprite move_1;
    public Sprite move_2;
    public Sprite zoom_1;
    public Sprite zoom_2;

    public UI2DSprite move_sprite;
    public UI2DSprite zoom_sprite;
    public GameUIManager gmui;


    private int seq_id = 0;

    public int start_wait = 0;
    public GameObject seq_1;
    void Start()
    {
        gmui.hideUIObjects();
        // Invoke finds the method by name, so Seq_1 must keep exactly this name.
        Invoke("Seq_1", start_wait);
    }

    public void nextbutton() {

    }

    public void Seq_1() {
        seq_id++;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
