/*
 * An empty component, marked to also be active in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class xARMProxy : MonoBehaviour {
}
