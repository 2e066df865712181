/*
 * While spawnerEnabled is set, spawns one or two enemies every 0.3 to 0.7 seconds across a
 * horizontal band around this object.
 */
using UnityEngine;

public class MA_EnemySpawner : MonoBehaviour
{
	public GameObject Enemy;
	public bool spawnerEnabled = false;
	Transform trans;
	float nextSpawnTime;
	
	void Awake ()
	{
		useGUILayout = false;
		trans = transform;
		nextSpawnTime = Time.time + Random.Range(0.3f, 0.7f);
	}
	
	void Update ()
	{
		if (!spawnerEnabled)
			return;
		
		if (Time.time >= nextSpawnTime)
		{
			Vector3 spawnPos = trans.position;
			int loop = Random.Range(1, 3);
			for (int i = 0; i < loop; i++)
			{
				// Each x is drawn around the previous one, so a second enemy can land up to 12
				// units from the spawner.
				spawnPos.x = Random.Range(spawnPos.x - 6.0f, spawnPos.x + 6.0f);
				Instantiate(Enemy, spawnPos, Enemy.transform.rotation);
			}
			nextSpawnTime = Time.time + Random.Range(0.3f, 0.7f);	
		}
	}
}
