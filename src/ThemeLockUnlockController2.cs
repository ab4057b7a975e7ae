/*
 * A MonoBehaviour with no fields or methods.
 */
using UnityEngine;

public class ThemeLockUnlockController2 : MonoBehaviour {
}
