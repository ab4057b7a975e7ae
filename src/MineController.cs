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
		panel.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, 1f);
		Invoke("seq_2", 1f);
	}

	private void seq_2()
	{
		panel.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 1f);
		Invoke("seq_1", 1f);
	}

	private void Start()
	{
		seq_1();
	}

	private void OnCollisionEnter(Collision collision)
	{
		Debug.Log(collision.collider.transform.name);
		// A mine explodes only once.
		if (activate)
		{
			return;
		}
		// Fires on the car that hit it (named after its prefab, "game_truck..."), or on any
		// collider whose name contains "Wheel".
		if (collision.transform.name.StartsWith("game_truck") || collision.collider.transform.name.Contains("Wheel"))
		{
			activate = true;
			Debug.Log("bom");
			effect.SetActive(true);
			// A force of 300000 within radius 30, with upward modifier 30.
			collision.transform.GetComponent<Rigidbody>().AddExplosionForce(300000f, transform.position, 30f, 30f);
			collision.transform.gameObject.SendMessage("CompareCarFail", transform);
		}
	}
}
