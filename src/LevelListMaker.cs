using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Makes a list of copies of item under this transform.
/// </summary>
public class LevelListMaker : MonoBehaviour
{
	public GameObject item;

	public List<GameObject> MakeList(int count)
	{
		List<GameObject> list = new List<GameObject>();
		for (int i = 0; i < count; i++)
		{
			GameObject newItem = (GameObject)Instantiate(item);
			newItem.transform.parent = transform;
			list.Add(newItem);
		}
		return list;
	}
}
