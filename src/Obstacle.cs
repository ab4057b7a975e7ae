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
		this.matCol = base.GetComponent<Renderer>().material.color;
		this.enablefade = true;
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.V))
		{
			this.enablefade = true;
		}
		if (this.enablefade && !this.isDone)
		{
			// Alpha drops by 1/fadeSpeed per second, so the default 3 fades an opaque material out
			// in 3 s. A fadeSpeed of 0 is treated as 1.
			this.alfa = base.GetComponent<Renderer>().material.color.a - Time.deltaTime / (((float)this.fadeSpeed != 0f) ? ((float)this.fadeSpeed) : 1f);
			this.newColor = new Color(this.matCol.r, this.matCol.g, this.matCol.b, this.alfa);
			base.GetComponent<Renderer>().material.SetColor("_Color", this.newColor);
			// Fading stops once alpha reaches 0.
			this.isDone = ((double)this.alfa <= 0.0);
		}
	}
}
