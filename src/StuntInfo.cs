using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// One kind of stunt. A stunt counts once per target until that target's hold time runs out.
/// </summary>
[System.Serializable]
public class StuntInfo
{
	public string name;
	public int score;
	public List<GameObject> holdTargets = new List<GameObject>();
	public List<float> holdTimes = new List<float>();

	public void LoadData(GDEStuntDataData data)
	{
		name = data.name;
		score = data.score;
	}

	public void AddNewOne(string sname, GameObject target, float keepTime)
	{
		if (sname != name || holdTargets.Contains(target))
		{
			return;
		}
		Object.FindObjectOfType<StuntInfoShow>().AddNewSuntInfo(name, score);
		holdTargets.Add(target);
		holdTimes.Add(keepTime);
	}

	public void Deal()
	{
		for (int i = holdTargets.Count - 1; i >= 0; i--)
		{
			holdTimes[i] -= Time.deltaTime;
			if (holdTimes[i] <= 0)
			{
				holdTargets.RemoveAt(i);
				holdTimes.RemoveAt(i);
			}
		}
	}
}
