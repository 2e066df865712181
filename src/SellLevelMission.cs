/*
 * Runs the sequence of customer stops in a level. Awake publishes this instance as single. Start
 * turns each marker child except CarCreatPoint into a Mission prefab instance that carries the
 * marker's good, and only the mission at nowIndex is active. ChangeNextMission activates the next
 * mission and posts DetectMoney after the last one.
 */
using UnityEngine;
using System.Collections.Generic;

public class SellLevelMission : MonoBehaviour 
{
    public List<SellGoodMission> list;

    public static SellLevelMission single;
    public int nowIndex ;
	// Use this for initialization
    void Awake ()
    {
        single = this;
    }
	// Use this for initialization
	void Start () 
    {
	    List<GameObject> childOld = new List<GameObject>() ;

        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).name=="CarCreatPoint")
            {
                continue;
            }

            GameObject newMission = (GameObject) Instantiate(Resources.Load("Mission"));
            newMission.transform.position = transform.GetChild(i).position;
            newMission.transform.forward = transform.GetChild(i).forward;
            newMission.GetComponent<SellGoodMission>().good = transform.GetChild(i).GetComponent<SellMissionChanger>().good;
            list.Add (newMission.GetComponent<SellGoodMission>());
            newMission.SetActive(false);
            childOld.Add(transform.GetChild(i).gameObject);
        }

        foreach (var item in childOld)
        {
            Destroy (item.gameObject);
        }

        // Missions are parented only after the marker loop, so that loop over the children never
        // reaches them.
        for (int i = 0; i < list.Count; i++)
        {
            list[i].transform.parent = this.transform;
        }

        // This needs at least one marker child.
        list[nowIndex].gameObject.SetActive(true);
	}

    public GameObject GetNowMission()
    {
        return list[nowIndex].gameObject;
    }

    public void ChangeNextMission()
    {
        nowIndex++;

        // Past the end, the index is stepped back so GetNowMission keeps returning the last
        // mission. With 3 missions, nowIndex stays at 2.
        if (nowIndex >= list.Count)
        {
            nowIndex--;
            NotificationCenter.DefaultCenter.PostNotification(this, "DetectMoney");
            return ;
        }
        else
        {
            list[nowIndex].gameObject.SetActive(true);
        }
    }
	
}
