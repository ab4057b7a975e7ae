/*
 * Keeps a static reference to the most recently started component, plus static sprite slots for
 * the driving controls, so other code can reach them without a lookup.
 */
using UnityEngine;

public class CarInputGuiHelper : MonoBehaviour
{
	public static CarInputGuiHelper instance;

	public UIAtlas controlAtlas;

	public static Sprite wheel;

	public static Sprite brake_active;

	public static Sprite brake_passive;

	public static Sprite gas_active;

	public static Sprite gas_passive;

	public static Sprite gear_r;

	public static Sprite gear_d;

	public static Sprite yon_active;

	public static Sprite yon_passive;

	private void Start()
	{
		instance = this;
	}

	private void Update()
	{
	}
}
