using System;
using UnityEngine;

public class MineController : MonoBehaviour
{
	public GameObject panel;

	public GameObject effect;

	private bool activate;

	/// <summary>
	/// seq_1 and seq_2 swap the panel between black and white every second, indefinitely.
	/// </summary>
	private void seq_1()
	{
		this.panel.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, 1f);
		base.Invoke("seq_2", 1f);
	}

	private void seq_2()
	{
		this.panel.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 1f);
		base.Invoke("seq_1", 1f);
	}

	private void Start()
	{
		this.seq_1();
	}

	private void OnCollisionEnter(Collision collision)
	{
		Debug.Log(collision.collider.transform.name);
		// A mine explodes only once.
		if (this.activate)
		{
			return;
		}
		// Fires on the truck body by exact name, or on any collider whose name contains "Wheel".
		// The lookups below need an object named "game_truck_hatchback".
		if (collision.collider.transform.name.ToString().Equals("game_truck_hatchback") || collision.collider.transform.name.ToString().Contains("Wheel"))
		{
			this.activate = true;
			Debug.Log("bom");
			this.effect.SetActive(true);
			// A force of 300000 within radius 30, with upward modifier 30.
			GameObject.Find("game_truck_hatchback").GetComponent<Rigidbody>().AddExplosionForce(300000f, base.transform.position, 30f, 30f);
			GameObject.Find("game_truck_hatchback").transform.gameObject.SendMessage("CompareCarFail", base.transform);
		}
	}
}
