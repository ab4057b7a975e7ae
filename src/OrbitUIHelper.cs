using UnityEngine;

public class OrbitUIHelper : MonoBehaviour
{
    public bl_CameraOrbit orbitcam;
    public UILabel label;
    bool status = false;

    /// <summary>
    /// label shows E when enabled and D when disabled. status tracks orbitcam.enabled only through
    /// these methods.
    /// </summary>
    public void enableOrbit() {
        status = true;
        label.text = "E";
        orbitcam.enabled = true;
    }

    public void disableOrbit() {
        status = false;
        orbitcam.enabled = false;
        label.text = "D";
    }

    public void SwitchStatus() {
        if (status == true) disableOrbit();
        else enableOrbit();
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
