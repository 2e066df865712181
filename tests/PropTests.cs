/*
 * Tests scene props one behaviour at a time by sending Unity collision and trigger messages
 * straight to components with SendMessage, then stepping the host and checking scene state. The
 * Enter and Bump helpers stand in for the physics engine, so each test chooses exactly which
 * collider touches which component. Count finds objects by name and renames each match, so it uses
 * up what it finds, and a later count of the same name sees only objects made since. The tests
 * cover trigger props, the enemy spawner, enemy and laser lifetimes, spline following and a prefab
 * swap run through a context-menu command.
 */
using System.Linq;
using FluffyUnderware.Curvy;
using PrefabEvolution;
using UnityEngine;
using Xunit;

public class PropTests : Scene
{
	/// <summary>
	/// DontRequireReceiver keeps the call quiet when the component has no OnTriggerEnter, so a prop
	/// that ignores triggers just shows no effect.
	/// </summary>
	static void Enter(Component c, Collider o) { c.SendMessage("OnTriggerEnter", o, SendMessageOptions.DontRequireReceiver); }

	static void Bump(Component c, GameObject o) { c.SendMessage("OnCollisionEnter", new Collision(o), SendMessageOptions.DontRequireReceiver); }

	/// <summary>
	/// Renaming each match to "seen" is what ends the loop, because GameObject.Find would otherwise
	/// return the same object forever; for example, two "Tip(Clone)" objects give 2 and leave none
	/// findable under that name.
	/// </summary>
	static int Count(string name)
	{
		int n = 0;
		for (GameObject g; (g = GameObject.Find(name)) != null; n++) g.name = "seen";
		return n;
	}

	[Fact]
	public void TriggerPropsReactAsTheCarPasses()
	{
		// The wheel is a child of the Player-tagged car but has no tag of its own.
		Collider car = Make<BoxCollider>("car"), wheel = Make<BoxCollider>("wheel"), rock = Make<BoxCollider>("rock");
		car.tag = "Player";
		wheel.transform.parent = car.transform;
		FireRing ring = Make<FireRing>();
		ring.t0 = new GameObject("a"); ring.t1 = new GameObject("b");
		// A collision with the car is expected to switch off both ring objects.
		Bump(ring, car.gameObject);
		Assert.False(ring.t0.activeSelf || ring.t1.activeSelf);

		FireWork fw = Make<FireWork>();
		fw.effect = Effect();
		// The untagged rock must not start the effect, and the Player-tagged car must.
		Enter(fw, rock);
		Assert.False(fw.effect.isPlaying);
		Enter(fw, car);
		Assert.True(fw.effect.isPlaying);

		LoadTipTrigger tip = Make<LoadTipTrigger>();
		tip.tip = Host.Asset(() => new GameObject("Tip"));
		Enter(tip, rock);
		Enter(tip, wheel);
		Host.Step();
		// One step after both entries, the trigger component is gone and exactly one tip clone
		// exists, so the two entries give a single spawn.
		Assert.True(tip == null && Count("Tip(Clone)") == 1);

		Enter(Make<triggrttrrtrt>(), rock);
		Assert.Contains("hhhhhh", Host.Logs);

		SetParent sp = Make<SetParent>();
		sp.transform.parent = new GameObject("R").transform;
		SceneSoundPlay snd = Make<SceneSoundPlay>();
		Host.Step();
		// After one step the SetParent object is detached to the scene root and the sound
		// component is playing its loop; deactivating its object must stop that sound.
		Assert.True(sp.transform.parent == null);
		Assert.Contains("Water_OceanLoop", MasterAudio.Playing);
		snd.gameObject.SetActive(false);
		Assert.Empty(MasterAudio.Playing);
	}

	[Fact]
	public void ArcadeSpawnsFallsShootsRespawnsAndClearsParticles()
	{
		MA_EnemySpawner sp = Make<MA_EnemySpawner>();
		sp.Enemy = Host.Asset(() => new GameObject("Enemy"));
		// While spawnerEnabled is false, a full second passes with no enemy spawned.
		Host.Run(1);
		Assert.Equal(0, Count("Enemy(Clone)"));
		sp.spawnerEnabled = true;
		// last holds the time of the previous step that found enemies. Every such step must see
		// one or two, and sightings must be 0.299 to 0.72 s apart. Because Count renames what it
		// finds, each sighting is a newly spawned enemy.
		float last = -1;
		for (int i = 0; i < 180; i++)
		{
			Host.Step();
			int n = Count("Enemy(Clone)");
			if (n == 0) continue;
			Assert.InRange(n, 1, 2);
			if (last >= 0) Assert.InRange(Time.time - last, .299f, .72f);
			last = Time.time;
		}

		// The name matches a spawned enemy. After one step the enemy must have moved below y 0 and
		// the laser above it.
		MA_EnemyOne e = Make<MA_EnemyOne>("Enemy(Clone)");
		e.ExplosionParticlePrefab = Host.Asset(() => new GameObject("Boom", typeof(ParticleSystem), typeof(MA_DestroyFinishedParticle)));
		e.ExplosionParticlePrefab.GetComponent<ParticleSystem>().duration = 1.5f;
		MA_Laser l = Make<MA_Laser>();
		Host.Step();
		Assert.True(e.transform.position.y < 0 && l.transform.position.y > 0);
		// The laser's side of the hit makes exactly one explosion but leaves the enemy alive; the
		// enemy's side then removes both within a step. boom is captured before Count renames it,
		// so the reference still tracks that explosion.
		Bump(e, l.gameObject);
		GameObject boom = GameObject.Find("Boom(Clone)");
		Assert.True(Count("Boom(Clone)") == 1 && e != null);
		Bump(l, e.gameObject);
		Host.Step();
		Assert.True(e == null && l == null);
		// A fresh enemy and laser outlive 0.6 s. The 1.5 s explosion, which carries
		// MA_DestroyFinishedParticle, is gone together with them after 2 more seconds.
		e = Make<MA_EnemyOne>();
		l = Make<MA_Laser>();
		Host.Run(0.6f);
		Assert.True(e != null && l != null && boom != null);
		Host.Run(2);
		Assert.True(e == null && l == null && boom == null);

		// The deactivated player is switched back on between 0.9 and 1.1 s later, and the finished
		// particle system is removed in the same window.
		GameObject pl = new GameObject("P");
		Make<MA_PlayerSpawnerControl>().Player = pl;
		ParticleSystem ps = Make<ParticleSystem>();
		ps.gameObject.AddComponent<MA_DestroyFinishedParticle>();
		ps.Play();
		Host.Step();
		pl.SetActive(false);
		Host.Run(.9f);
		Assert.True(!pl.activeSelf && ps != null);
		Host.Run(.2f);
		Assert.True(pl.activeSelf && ps == null);
	}

	[Fact]
	public void LaserHittingANonEnemyFliesOn()
	{
		// Neither a wall nor a plain object named "Enemy" without enemy code stops the laser; all
		// three survive the step.
		MA_Laser l = Make<MA_Laser>();
		GameObject wall = new GameObject("Wall"), enemy = new GameObject("Enemy");
		Bump(l, wall);
		Bump(l, enemy);
		Host.Step();
		Assert.True(l != null && wall != null && enemy != null);
	}

	[Fact]
	public void BigTestRidesTheSplineAndFixedLevelSwapsPrefabChildren()
	{
		// The two control points sit at local x 0 and 10 under a road placed at z 5, so value 0.5
		// lands at (5, 0, 5); with p = 2 the expected point is (5, 2, 5), facing +x.
		CurvySpline road = Make<CurvySpline>();
		road.transform.position = new Vector3(0, 0, 5);
		for (int i = 0; i < 20; i += 10)
		{
			Transform p = new GameObject("p").transform;
			p.parent = road.transform;
			p.localPosition = Vector3.right * i;
		}
		bigTest b = Make<bigTest>();
		b.road = road; b.ff = new GameObject("ff").transform; b.value = .5f; b.p = 2;
		Host.Step();
		Assert.True(b.ff.position == new Vector3(5, 2, 5) && b.ff.forward == Vector3.right);

		// Only the first two children carry EvolvePrefab, and the second one is on the trigger
		// layer. The command must replace only k0 with a Ramp that keeps its position (1, 2, 3),
		// its scale 2 and its 90-degree yaw (forward +x), and leave three children.
		StuntDetector level = Make<StuntDetector>("Level");
		GameObject ramp = Host.Asset(() => new GameObject("Ramp"));
		GameObject[] kids = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			kids[i] = new GameObject("k" + i);
			kids[i].transform.parent = level.transform;
			if (i < 2) kids[i].AddComponent<EvolvePrefab>().Prefab = ramp;
		}
		kids[0].transform.position = new Vector3(1, 2, 3);
		kids[0].transform.rotation = Quaternion.Euler(0, 90, 0);
		kids[0].transform.localScale = new Vector3(2, 2, 2);
		kids[1].layer = SRLayers.Trigger.index;
		// Single throws unless exactly one public method carries ContextMenu, so the command is
		// reached without naming it.
		typeof(StuntDetector).GetMethods().Single(f => f.IsDefined(typeof(ContextMenuAttribute), false)).Invoke(level, null);
		Transform r = level.transform.FindChild("Ramp");
		Assert.True(kids[0] == null && kids[1] && kids[2] && level.transform.childCount == 3);
		Assert.True(r.position == new Vector3(1, 2, 3) && r.localScale == new Vector3(2, 2, 2) && r.forward == Vector3.right);
	}
}
