using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// The game's data access point. Every getter builds a fresh record from the game data, so the
/// values seen are the saved ones (or the file's when nothing was saved).
/// </summary>
public class Main {

	static Main single;

	// The first call loads the game data file (Resources/gde_data).
	public static Main Sington(){
		if (single == null) {
			single = new Main ();
			GDEDataManager.Init ("gde_data");
		}
		return single;
	}

	public GDEUserDataData GetUserData(){
		GDEUserDataData data;
		GDEDataManager.DataDictionary.TryGetCustom ("userData", out data);
		return data;
	}

	// Level n is the record "level<n>"; null when the file has no such level.
	public GDELevelDataData GetNowLevelData(int level){
		GDELevelDataData data;
		GDEDataManager.DataDictionary.TryGetCustom ("level" + level, out data);
		return data;
	}

	public Dictionary<string, object> GetGameDate(){
		return GDEDataManager.DataDictionary;
	}

	// Keys of that schema's records, in the file's order.
	public List<string> GetKeysBySchema(string schema){
		List<string> keys;
		GDEDataManager.GetAllDataKeysBySchema (schema, out keys);
		return keys;
	}
}
