/*
 * Moves a laser up 10 units per second, destroying it above y=7, or together with the object it
 * hits when that object's name starts with "Enemy(".
 */
using UnityEngine;

public class MA_Laser : MonoBehaviour
{
	Transform trans;
	
	void Awake ()
	{
		useGUILayout = false;
		trans = transform;
	}
	
	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.name.StartsWith("Enemy("))
		{
			Destroy(collision.gameObject);
			Destroy(gameObject);
		}
	}
	
	void Update ()
	{
		float speed = 10 * Time.deltaTime;
		Vector3 s_pos = trans.position;
		s_pos.y += speed;
		trans.position = s_pos;
		
		if (trans.position.y > 7.0f)
		{
			Destroy(gameObject);	
		}
	}
}
