/*
 * A serializable entry that pairs a WidgetName with a prefab path and a PoolOnLoad flag.
 */
using UnityEngine;
using milaTor.Widget;

[System.Serializable]
public class WidgetData
{
	public WidgetName Id;
	public string perfabPath;
	public bool PoolOnLoad;
}
