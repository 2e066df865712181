using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// The car shown in the garage: index runs over the keys of the Car schema.
/// </summary>
public class Garage : MonoBehaviour
{
	public int index;

	public GDECarData GetNowCar()
	{
		List<string> keys = Main.Sington().GetKeysBySchema("Car");
		GDECarData car;
		DictionaryExtensions.TryGetCustom(Main.Sington().GetGameDate(), keys[index], out car);
		return car;
	}
}
