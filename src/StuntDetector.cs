/*
 * Collects stunt definitions from the StuntData schema at startup and ticks each one every frame.
 * It is reached through the static single, and other code reports events with AddStunts, which
 * passes each event to every definition. StarSlow halves the time scale for a period, and an
 * editor action rebuilds level props from their prefabs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;
public class StuntDetector : MonoBehaviour {

	public	static	StuntDetector	single;
	public	List<StuntInfo>			infos;
	bool	isSlowing;
	void Awake(){
		// The last StuntDetector to wake becomes single.
		single = this;
		List<string>	strList = Main.Sington().GetKeysBySchema("StuntData");
		// One StuntInfo is built per schema key, in the order the keys are returned.
		for (int i = 0; i < strList.Count; i++) {
			GDEStuntDataData data;
			GDEDataManager.DataDictionary.TryGetCustom(strList[i],out data);
			StuntInfo info = new StuntInfo();
			info.LoadData(data);
			infos.Add(info);
		}
	}
	void Update(){
		for (int i = 0; i < infos.Count; i++) {
			infos [i].Deal ();
		}
	}
	
	IEnumerator DealSlow(float keepTime){
		isSlowing = false;
		// After keepTime seconds as counted by WaitForSeconds, the scale goes back to 1. With
		// overlapping calls, the earliest to finish restores 1 for all of them.
		TimeManager.scale = 0.5f;
		yield return new WaitForSeconds (keepTime);
		TimeManager.scale = 1;
		isSlowing = true;
	}

	public	void	StarSlow(float keepTime){
		StartCoroutine (DealSlow (keepTime));
	}

	public	void	AddStunts(string sname,GameObject target,float keepTime){
		for (int i = 0; i < infos.Count; i++) {
			// Each StuntInfo gets every event and decides for itself whether it applies.
			infos[i].AddNewOne(sname,target,keepTime);
		}
	}

	[ContextMenu("FixedLevel")]
	public	void	FixedLevel(){
		// The children are listed first, so copies added below are not themselves processed and
		// destroying originals does not shift indices.
		List<GameObject>	list = new List<GameObject>() ;
		for (int i = 0; i < transform.childCount; i++) {
			list.Add(transform.GetChild(i).gameObject);
		}
		for (int i = 0; i < list.Count; i++) {
			// Every child that has an EvolvePrefab and is not on the Trigger layer is replaced by
			// a fresh instance of its prefab. The copy gets the same position, local scale,
			// rotation and the prefab's name.
			if(list[i].layer != SRLayers.Trigger.index && list[i].GetComponent<PrefabEvolution.EvolvePrefab>() != null){
				GameObject copy = Instantiate(list[i].GetComponent<PrefabEvolution.EvolvePrefab>().Prefab) as GameObject;
				copy.transform.parent = transform;
				copy.transform.position = list[i].transform.position;
				copy.transform.localScale = list[i].transform.localScale;
				copy.transform.rotation = list[i].transform.rotation;
				copy.name = list[i].GetComponent<PrefabEvolution.EvolvePrefab>().Prefab.name;
			}
		}
		// Originals are removed only after all copies exist, using the same test.
		for (int i = 0; i < list.Count; i++) {
			if(list[i].layer != SRLayers.Trigger.index && list[i].GetComponent<PrefabEvolution.EvolvePrefab>() != null){
				DestroyImmediate(list[i]);
			}
		}
	}
}
