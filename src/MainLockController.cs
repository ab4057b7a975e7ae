/*
 * Hides one of four lock objects by number: unlock deactivates lock_1 to lock_4 for values 1 to 4,
 * and any other number changes nothing.
 */
using UnityEngine;

public class MainLockController : MonoBehaviour
{

	public GameObject lock_1;
	public GameObject lock_2;
	public GameObject lock_3;
	public GameObject lock_4;

	public void unlock(int lockNumber)
	{
		if (lockNumber == 1)
		{
			lock_1.SetActive(false);
		}
		if (lockNumber == 2)
		{
			lock_2.SetActive(false);
		}
		if (lockNumber == 3)
		{
			lock_3.SetActive(false);
		}
		if (lockNumber == 4)
		{
			lock_4.SetActive(false);
		}
	}
}
