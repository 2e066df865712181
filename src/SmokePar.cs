/*
 * Switches off smoke emission while this object moves faster than 5 units per second and restores
 * the starting rate otherwise.
 */
using UnityEngine;

public class SmokePar : MonoBehaviour {

	public	ParticleSystem	smoke;
	public	float speed;
	float	startSpeed;
	float startLife;
	float	startemis;
	public	float startSpeedScale = 1;
	public	float startLifeScale = 1;
	public	float emisScale = 1;
	Vector3 oldPosition;
	// Use this for initialization
	void Start () {
		oldPosition = transform.position;
		startSpeed = smoke.startSpeed;
		startLife = smoke.startLifetime;
		startemis = smoke.emissionRate;
	}
	
	// Update is called once per frame
	void Update () {
		// Speed comes from the frame's position change: 0.1 units in 0.016 s gives 6.25, which
		// turns the smoke off.
		speed = ((transform.position - oldPosition)/Time.deltaTime).magnitude;
		// Stored for the next frame's difference.
		oldPosition = transform.position;
		if(speed >5){
			smoke.emissionRate = 0;
		}else{
			smoke.emissionRate = startemis;
		}
	}
}
