/*
 * Fades the scene in by drawing FadeTexture over the whole screen, with alpha starting at 1 and
 * falling by FadeSpeed per second. Disabling the component resets alpha, so enabling it again
 * repeats the fade.
 */
using UnityEngine;

public class CamFade : MonoBehaviour {

	[SerializeField]
	private Texture2D FadeTexture;
	[Header("Fade")]
	public bool FadeOnStart = true;
	[Range(0.01f, 5f)]
	public float FadeSpeed = 2F;
	

   private float FadeAlpha = 1F;
	void OnDisable()
	{
		FadeAlpha = 1F;
	}
    void OnGUI()
    {
		
		if (FadeOnStart == true && FadeAlpha > 0F)
		{
			FadeAlpha -= Time.deltaTime * FadeSpeed;
			GUI.color = new Color(1, 1, 1, FadeAlpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), FadeTexture);
		}
    }
}
