using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// The car shown in the garage: index runs over the keys of the Car schema.
/// </summary>
public class Garage : MonoBehaviour
{
	public int index;
	public PlayerInfoWindows playerInfo;
	public InGamePlayerIdu inGamePlayer;

	void Start()
	{
		GDECarData car = GetNowCar();
		if (playerInfo != null)
		{
			playerInfo.LoadData(car);
		}
		if (inGamePlayer != null)
		{
			inGamePlayer.LoadData(car);
		}
	}

	public GDECarData GetNowCar()
	{
		List<string> keys = Main.Sington().GetKeysBySchema("Car");
		GDECarData car;
		DictionaryExtensions.TryGetCustom(Main.Sington().GetGameDate(), keys[index], out car);
		return car;
	}
}
