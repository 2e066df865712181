/*
 * Builds one car scene and checks the helpers that react to the car. Go moves the smoke object on
 * each frame, and the cross-platform Vertical and Horizontal axes are set by hand. The checks
 * cover the back-light alphas, head yaw, smoke emission and the right-hand IK weight after each
 * burst of frames. A lane trigger is then expected to snap a truck that is roughly aligned with it
 * onto its line, and to leave a crossing truck as it was.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class CarFeelTests : Scene
{
	static SpriteRenderer Light(bool right)
	{
		var s = Make<SpriteRenderer>("light");
		// Half alpha is the starting level, so a light brighter than 0.5 is read as lit for a turn
		// and a dimmer one as dimmed.
		s.color = new Color(1, 1, 1, 0.5f);
		s.gameObject.AddComponent<BackLight>().isRight = right;
		return s;
	}

	static void Input(float vertical, float horizontal)
	{
		CrossPlatformInputManager.SetAxis("Vertical", vertical);
		CrossPlatformInputManager.SetAxis("Horizontal", horizontal);
	}

	static Rigidbody Truck(float yaw)
	{
		var t = Make<Rigidbody>("truck");
		t.tag = "Player";
		t.transform.position = new Vector3(3, 0, 4);
		t.transform.eulerAngles = new Vector3(0, yaw, 0);
		t.velocity = new Vector3(0, 0, 5);
		return t;
	}

	[Fact]
	public void LightsHeadSmokeLaneAndIkFollowTheCar()
	{
		SpriteRenderer right = Light(true), left = Light(false);
		var head = Make<TLJHear>("head");
		var smoke = Make<ParticleSystem>("smoke");
		smoke.emissionRate = 20;
		smoke.gameObject.AddComponent<SmokePar>().smoke = smoke;
		var body = Make<Animator>("body");
		var ik = body.gameObject.AddComponent<SetIKPosition>();
		ik.animator = body;
		ik.target = new GameObject("grip").transform;
		ik.type = AvatarIKGoal.RightHand;
		void Go(int frames, float speed)
		{
			for (int i = 0; i < frames; i++)
			{
				// The smoke object moves by speed/60 on each frame. At speed 10 emission is
				// expected to drop to 0, and at speed 1 to stay at 20.
				smoke.transform.position += new Vector3(speed / 60, 0, 0);
				Host.Step();
			}
		}
		Input(1, 1);
		Go(6, 10);
		Assert.Equal(5, head.transform.localEulerAngles.y, 2);
		Assert.Equal(0, smoke.emissionRate);
		Go(9, 10);
		Assert.True(right.color.a > 0.5f && left.color.a < 0.5f);
		Assert.Equal(0.5f, body.ikPositionWeights[AvatarIKGoal.RightHand], 3);
		Input(1, -1);
		Go(15, 1);
		Assert.True(left.color.a > 0.5f && right.color.a < 0.5f);
		// 357.5 is the wrapped form of -2.5°, since Euler angles read back in 0–360.
		Assert.Equal(357.5f, head.transform.localEulerAngles.y, 2);
		Assert.Equal(20, smoke.emissionRate);
		Assert.Equal(1, body.ikPositionWeights[AvatarIKGoal.RightHand]);
		float r = right.color.a, l = left.color.a;
		Input(0, -1);
		Go(6, 1);
		Assert.True(right.color.a < r && left.color.a < l);
		Input(0, 0);

		var lane = Make<PositionFixedTrigger>("lane");
		lane.transform.eulerAngles = new Vector3(0, 20, 0);
		// The lane is yawed 20°. The truck at 0° is expected to turn to 20°, land on the lane's
		// centre line (local x 0) and have its speed of 5 turned along its new forward. The truck
		// at 110° is expected to keep its position and yaw.
		Rigidbody aligned = Truck(0), crossing = Truck(110);
		lane.SendMessage("OnTriggerEnter", aligned.gameObject.AddComponent<BoxCollider>(), SendMessageOptions.DontRequireReceiver);
		lane.SendMessage("OnTriggerEnter", crossing.gameObject.AddComponent<BoxCollider>(), SendMessageOptions.DontRequireReceiver);
		Assert.Equal(20, aligned.transform.eulerAngles.y, 3);
		Assert.Equal(0, lane.transform.InverseTransformPoint(aligned.transform.position).x, 3);
		Assert.True(Vector3.Distance(aligned.velocity, aligned.transform.forward * 5) < 1e-3f);
		Assert.True(crossing.transform.position == new Vector3(3, 0, 4));
		Assert.Equal(110, crossing.transform.eulerAngles.y, 3);
	}
}
