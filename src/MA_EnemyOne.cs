/*
 * Drifts an enemy down and sideways while spinning it, spawns an explosion on any collision, and
 * destroys it below y=-5.
 */
using UnityEngine;

public class MA_EnemyOne : MonoBehaviour
{
	public GameObject ExplosionParticlePrefab;
	Transform trans;
	float speed;
	float horizSpeed;
	
	void Awake ()
	{
		useGUILayout = false;
		trans = transform;
		// The deltaTime of the Awake frame alone scales these steps, so they stay fixed distances
		// per frame.
		speed = Random.Range(-3, -8) * Time.deltaTime;
		horizSpeed = Random.Range(-3, 3) * Time.deltaTime;
	}
	
	void OnCollisionEnter (Collision collision)
	{
		Instantiate(ExplosionParticlePrefab, trans.position, Quaternion.identity);
	}
	
	void Update ()
	{
		Vector3 pos = trans.position;
		pos.x += horizSpeed;
		pos.y += speed;
		trans.position = pos;
		
		trans.Rotate(Vector3.down * 300 * Time.deltaTime);
		
		if (trans.position.y < -5.0f)
		{
			Destroy(gameObject);
		}
	}
}
