using UnityEngine;

/// <summary>
/// Declares no behaviour; attaching it changes nothing.
/// </summary>
public class Platform_1_Controller_panel : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
