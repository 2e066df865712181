/*
 * Reactivates the Player object one second after it becomes inactive.
 */
using UnityEngine;

public class MA_PlayerSpawnerControl : MonoBehaviour
{
	public GameObject Player;
	float nextSpawnTime;
	
	void Awake ()
	{
		useGUILayout = false;
		nextSpawnTime = -1;
	}
	
	bool PlayerActive
	{
		get
		{
			return Player.activeInHierarchy;
		}
	}
	
	void Update ()
	{
		if (!PlayerActive)
		{
			// A value of -1 means no respawn is scheduled, so the first inactive frame sets the
			// deadline.
			if (nextSpawnTime < 0)
			{
				nextSpawnTime = Time.time + 1.0f;
			}
			
			if (Time.time >= nextSpawnTime)
			{
				Player.SetActive(true);
				nextSpawnTime = -1;
			}
		}
	}
}
