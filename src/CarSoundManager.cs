using UnityEngine;

/// <summary>
/// Type of StaticManager.car_sound_manager; no members.
/// </summary>
public class CarSoundManager : MonoBehaviour {
}
