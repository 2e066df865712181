/*
 * Destroys its own GameObject once the attached ParticleSystem is no longer alive.
 */
using UnityEngine;

public class MA_DestroyFinishedParticle : MonoBehaviour
{
	ParticleSystem particles;

	void Awake ()
	{
		useGUILayout = false;
		particles = GetComponent<ParticleSystem>();
	}

	void Update ()
	{
		if (!particles.IsAlive())
		{
			Destroy(gameObject);
		}
	}
}
