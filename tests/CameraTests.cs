/*
 * Builds scenes with Make, advances the host clock with Host.Step and Host.Run, and checks where
 * camera objects end up. The first test carries one scene through its stages in order. First the
 * follow camera changes settings on trigger entry and exit. Then a three-shot intro runs under
 * fades, and orbit input arrives through Event.current. Flash effects follow, and last come
 * objects that track the main camera, a body and a wheel. The second test checks that unknown
 * setting names leave the setting in use.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CameraTests : Scene
{
	/// <summary>
	/// The 0.01 tolerance absorbs float drift from stepping frames, and the message shows both
	/// vectors when a check fails.
	/// </summary>
	static void Near(Vector3 a, Vector3 b) { Assert.True(Vector3.Distance(a, b) < 0.01f, a + " vs " + b); }

	/// <summary>
	/// Expected camera spot: d units behind t along its forward, then raised h on world up.
	/// Example: the truck at (5,0,0), yawed 90°, faces +x, so Behind(t, 6, 3) is (-1, 3, 0).
	/// </summary>
	static Vector3 Behind(Transform t, float d, float h) { return t.position - t.forward * d + Vector3.up * h; }

	static Collider Truck()
	{
		var truck = Make<BoxCollider>("Truck");
		truck.tag = "Player";
		truck.transform.position = new Vector3(5, 0, 0);
		// A 90° yaw turns forward to +x, so the expected camera spots lie along x behind the
		// truck, not along -z.
		truck.transform.rotation = Quaternion.Euler(0, 90, 0);
		return truck;
	}

	// A main camera, and the follow camera with its named settings (name distance height), following t.
	static SmoothFollow Follow(Transform t)
	{
		Make<Camera>("Main Camera").tag = "MainCamera";
		var go = new GameObject("FollowCamera");
		// The object stays inactive while its target, fade image and followDatas are filled in. It
		// is activated only once they are complete, so the component sees all its settings when it
		// starts.
		go.SetActive(false);
		go.tag = "LanvozaCamera";
		var sf = go.AddComponent<SmoothFollow>();
		sf.target = t;
		sf.fadeImage = Make<Image>("Fade");
		sf.fadeImage.color = new Color(0, 0, 0, 0);
		// Each comma entry reads "name distance height", so "Cam1 6 3" becomes a FollowData named
		// Cam1 with distance 6 and height 3. StartCameraN gets distance N+1 and height N, which is
		// what the intro check Behind(p, 1 + shot, shot) relies on.
		foreach (var p in "Cam1 6 3,Cam2 10 5,StartCamera1 2 1,StartCamera2 3 2,StartCamera3 4 3".Split(',').Select(s => s.Split(' ')))
			sf.followDatas.Add(new FollowData { name = p[0], distance = float.Parse(p[1]), height = float.Parse(p[2]) });
		go.SetActive(true);
		return sf;
	}

	[Fact]
	public void CamerasFollowSwitchShowTheIntroTurnFlashAndTrack()
	{
		var truck = Truck();
		var sf = Follow(truck.transform);
		var trig = Make<CameraTriggrt>("Trigger");
		Host.Step();
		Near(sf.transform.position, Behind(truck.transform, 6, 3));
		// Entering the trigger is expected to switch to Cam2 within one second of run time, and
		// leaving it to bring back Cam1.
		trig.SendMessage("OnTriggerEnter", truck, SendMessageOptions.DontRequireReceiver);
		Host.Run(1);
		Assert.Equal("Cam2", sf.nowFollowData.name);
		Near(sf.transform.position, Behind(truck.transform, 10, 5));
		trig.SendMessage("OnTriggerExit", truck, SendMessageOptions.DontRequireReceiver);
		Host.Run(1);
		Assert.Equal("Cam1", sf.nowFollowData.name);
		Near(sf.transform.position, Behind(truck.transform, 6, 3));

		var intro = Make<StartCamera>("Intro");
		for (int i = 1; i <= 3; i++)
		{
			var p = new GameObject("StartCameraPoint" + i).transform;
			p.parent = intro.transform;
			p.position = new Vector3(20 * i, 0, 0);
		}
		float t0 = Time.time;
		// Runs the host until t seconds after t0, the time the intro was made. Each check
		// therefore lands at a fixed point in the sequence, however far earlier runs went.
		void At(float t) { Host.Run(t0 + t - Time.time); }
		// The first shot from 0.1 s; the second and third 5 s apart, each cut under a fade that rises
		// for 0.5 s, holds for 0.1 s and clears for 0.5 s.
		for (int shot = 1; shot <= 3; shot++)
		{
			// Shot n begins at 5(n-1) s. At s+0.35 the fade is part way up and the old setting
			// still holds. At s+0.68 it is fully up and the new setting is in. By s+1.3 it has
			// cleared.
			float s = 5 * (shot - 1);
			var p = intro.transform.GetChild(shot - 1);
			if (shot > 1)
			{
				At(s + 0.35f);
				Assert.InRange(sf.fadeImage.color.a, 0.1f, 0.9f);
				Assert.Equal("StartCamera" + (shot - 1), sf.nowFollowData.name);
				At(s + 0.68f);
				Assert.Equal(1f, sf.fadeImage.color.a);
				Assert.Equal("StartCamera" + shot, sf.nowFollowData.name);
			}
			// The first shot has no fade to wait out, so 0.5 s is enough. Each shot's target is
			// expected to be its child point, in creation order.
			At(s + (shot > 1 ? 1.3f : 0.5f));
			Assert.Equal(0f, sf.fadeImage.color.a);
			Assert.Same(p, sf.target);
			Assert.Equal("StartCamera" + shot, sf.nowFollowData.name);
			Near(sf.transform.position, Behind(p, 1 + shot, shot));
		}

		var rot = Make<CameraRotation>("Orbit");
		rot.X = 2;
		Host.Step();
		// Event.current is replaced before each step with one synthetic event: a drag, then a
		// scroll. 358 is the wrapped form of -2°.
		Event.current = new Event { type = EventType.MouseDrag, delta = new Vector2(-20, 10) };
		Host.Step();
		Assert.Equal(358, rot.X, 3);
		Assert.Equal(2, rot.Y, 3);
		Near(rot.transform.eulerAngles, new Vector3(2, 358, 0));
		Event.current = new Event { type = EventType.ScrollWheel, delta = new Vector2(0, 3) };
		Host.Step();
		// The expected scale is 0.99 raised to minus the scroll delta, about 1.0306 for a delta of
		// 3.
		Near(rot.transform.localScale, Vector3.one * Mathf.Pow(0.99f, -3));

		var flash = Make<CameraFlashEffect>("Flash");
		flash.effects = new[] { new GameObject("F1").transform, new GameObject("F2").transform };
		flash.min = 0.1f;
		flash.max = 0.3f;
		var starts = new List<float>();
		float[] on = new float[2], peak = new float[2];
		// Over 600 frames, a flash starts when an effect's x scale leaves 0 and ends when it
		// returns to 0. Each flash is expected to last about 0.18–0.21 s and to peak near 9.
		for (int f = 0; f < 600; f++)
		{
			Host.Step();
			for (int e = 0; e < 2; e++)
			{
				float s = flash.effects[e].localScale.x;
				if (s > 0 && on[e] == 0) starts.Add(on[e] = Time.time);
				peak[e] = System.Math.Max(peak[e], s);
				if (s == 0 && on[e] > 0)
				{
					Assert.InRange(Time.time - on[e], 0.18f, 0.21f);
					Assert.InRange(peak[e], 8.9f, 9.001f);
					on[e] = peak[e] = 0;
				}
			}
		}
		// A call that picks a flashing effect is skipped, so a gap may also span one flash.
		var gaps = starts.Skip(1).Select((t, i) => t - starts[i]).ToList();
		// Gaps are differences of consecutive start times, with both effects pooled. The 0.22 s
		// slack covers one skipped flash, and more than three distinct gaps show the interval
		// varies.
		Assert.All(gaps, g => Assert.InRange(g, flash.min - 0.001f, flash.max + 0.22f));
		Assert.True(gaps.Distinct().Count() > 3);

		var cam = Camera.main.transform;
		var face = Make<SceneFaceCanvas>("Canvas");
		var snow = Make<SnowCtrl>("Snow");
		snow.distanc = 2;
		var body = new GameObject("Body").transform;
		Make<RotateFollow>("Mirror").target = body;
		var wheel = Make<WheelCollider>("Wheel");
		Make<WheelFollow>("WheelMesh").wheel = wheel;
		Host.Step();
		// The camera's 30° pitch is not expected to show in the snow checks. Only its 90° yaw,
		// which turns forward to +x, enters the snow's expected position and facing.
		cam.position = new Vector3(1, 4, -2);
		cam.rotation = Quaternion.Euler(30, 90, 0);
		face.transform.position = new Vector3(3, 1, 5);
		body.eulerAngles = new Vector3(30, 40, 0);
		wheel.worldPosition = new Vector3(1, 2, 3);
		wheel.worldRotation = Quaternion.Euler(10, 20, 30);
		Host.Step();
		Near(face.transform.forward, (cam.position - face.transform.position).normalized);
		Near(snow.transform.position, cam.position + Vector3.right * 2 + Vector3.up * snow.height);
		Near(snow.transform.forward, Vector3.right);
		// Of the body's (30, 40, 0), only the 30° pitch is expected to appear on the mirror's
		// local angles.
		Near(GameObject.Find("Mirror").transform.localEulerAngles, new Vector3(30, 0, 0));
		Near(GameObject.Find("WheelMesh").transform.position, wheel.worldPosition);
		Near(GameObject.Find("WheelMesh").transform.eulerAngles, new Vector3(10, 20, 30));
		var info = Make<ShowCarCameraInfo>("Info");
		// The context-menu method is not public, so it is found by reflection. It must be the
		// single non-public instance method with ContextMenuAttribute, or Single throws. It is
		// expected to copy the main camera position.
		typeof(ShowCarCameraInfo).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
			.Single(m => m.IsDefined(typeof(ContextMenuAttribute))).Invoke(info, null);
		Near(info.targetPosition, cam.position);
	}

	[Fact]
	public void UnknownCameraNameKeepsTheSettingInUse()
	{
		var truck = Truck();
		var sf = Follow(truck.transform);
		var trig = Make<CameraTriggrt>("Trigger");
		Host.Step();
		// Leaving before any entry restores the empty name.
		trig.SendMessage("OnTriggerExit", truck, SendMessageOptions.DontRequireReceiver);
		// Unknown names, with and without a fade, are expected to leave Cam1 in use. The fade
		// itself still runs and is full at 0.55 s.
		sf.ChangeCameraByName("Nope", false);
		sf.ChangeCameraByNameWithFade("Nope", 0.5f, 0.1f);
		Host.Run(0.55f);
		Assert.Equal(1f, sf.fadeImage.color.a);
		Host.Run(1);
		Assert.Equal("Cam1", sf.nowFollowData.name);
		Near(sf.transform.position, Behind(truck.transform, 6, 3));
	}
}
