using System;
using GameDataEditor;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh device: an empty scene at time 0, no saved data, no sound, no input, no ad ready.
public abstract class Scene : IDisposable
{
	protected Scene()
	{
		Host.Reset();
		GDEDataManager.ClearSaved();
		MasterAudio.StopEverything();
		SDKManager.Instance().rewardAdReady = false;
		CrossPlatformInputManager.SetAxis("Horizontal", 0);
		CrossPlatformInputManager.SetAxis("Vertical", 0);
	}

	public void Dispose()
	{
		Host.Reset();
	}

	protected static T Make<T>(string name = "go") where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	// A particle system set in the scene not to play on awake, so it waits for a script to play it.
	protected static ParticleSystem Effect()
	{
		GameObject go = new GameObject("fx");
		go.SetActive(false);
		ParticleSystem ps = go.AddComponent<ParticleSystem>();
		ps.playOnAwake = false;
		go.SetActive(true);
		return ps;
	}
}
