using UnityEngine;

/// <summary>
/// The parking spot by a customer: parkOk while the truck's "ParkArea" collider is inside.
/// </summary>
public class EasyParkTrigger : MonoBehaviour
{
	public bool parkOk;

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "ParkArea")
		{
			parkOk = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "ParkArea")
		{
			parkOk = false;
		}
	}
}
