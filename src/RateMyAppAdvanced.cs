using UnityEngine;
using VoxelBusters.NativePlugins;


/// <summary>
/// This script receives the RateMyApp delegate calls: it allows the dialog to be shown and sets its message just before it appears.
/// </summary>
public class RateMyAppAdvanced : MonoBehaviour, IRateMyAppDelegate
{
    #region Unity Methods

    private void Awake()
    {
        // Set delegate
        NPBinding.Utility.RateMyApp.Delegate = this;
    }

    #endregion

    #region IRateMyAppDelegate implementation

    public bool CanShowRateMyAppDialog()
    {
        // Never holds the dialog back from this side.
        return true;
    }

    public void OnBeforeShowingRateMyAppDialog()
    {
        // Setting the message here puts it in place just as the dialog opens.
        NPSettings.Utility.RateMyApp.Message = "My own localised message";
    }

    #endregion
}
