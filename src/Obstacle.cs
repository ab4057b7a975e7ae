/*
 * Fades the object's material alpha to zero and then stops. Pressing V has no further effect once
 * isDone is set.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
	public int fadeSpeed = 3;

	private bool isDone;

	private Color matCol;

	private Color newColor;

	private float alfa;

	private bool enablefade;

	private void Start()
	{
		matCol = GetComponent<Renderer>().material.color;
		enablefade = true;
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.V))
		{
			enablefade = true;
		}
		if (enablefade && !isDone)
		{
			// Each frame subtracts deltaTime/fadeSpeed from alpha, so a fadeSpeed of 3 takes about
			// three seconds from alpha 1; a fadeSpeed of 0 is treated as 1.
			alfa = GetComponent<Renderer>().material.color.a - Time.deltaTime / (fadeSpeed != 0 ? fadeSpeed : 1f);
			newColor = new Color(matCol.r, matCol.g, matCol.b, alfa);
			GetComponent<Renderer>().material.SetColor("_Color", newColor);
			isDone = alfa <= 0f;
		}
	}
}
