using UnityEngine;

/// <summary>
/// Spins the "CloudIndicator" object while the cloud works.
/// </summary>
public class CloudIndicator : MonoBehaviour {
	public float speed = 180f;
	bool rotating = false;

	public void StartRotation()
	{
		rotating = true;
	}

	public void StopRotation()
	{
		rotating = false;
	}

	void Update () {
		if (rotating)
			transform.Rotate(new Vector3(0, 0, -speed * Time.deltaTime));
	}
}
