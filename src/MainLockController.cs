using UnityEngine;

public class MainLockController : MonoBehaviour
{

	public GameObject lock_1;
	public GameObject lock_2;
	public GameObject lock_3;
	public GameObject lock_4;

	/// <summary>
	/// Only values 1 to 4 hide a padlock; any other value does nothing.
	/// </summary>
	public void unlock(int a)
	{
		if (a == 1)
		{
			lock_1.SetActive(false);
		}
		if (a == 2)
		{
			lock_2.SetActive(false);
		}
		if (a == 3)
		{
			lock_3.SetActive(false);
		}
		if (a == 4)
		{
			lock_4.SetActive(false);
		}
	}
}
