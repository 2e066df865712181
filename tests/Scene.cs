using System;
using GameDataEditor;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh device: an empty scene at time 0, no saved data, no sound, no ad ready.
public abstract class Scene : IDisposable
{
	protected Scene()
	{
		Host.Reset();
		GDEDataManager.ClearSaved();
		MasterAudio.StopEverything();
		SDKManager.Instance().rewardAdReady = false;
	}

	public void Dispose()
	{
		Host.Reset();
	}

	protected static T Make<T>(string name = "go") where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}
}
