/*
 * Builds a road level from tile prefabs on a 130-unit grid. The CreatMap context menu runs
 * CrearWorld, which clears the old layout and chains randomly picked tiles, within per-difficulty
 * quotas, through each tile's exit direction. It then adds the start and end tiles and stores
 * every tile's name, position and angle in serialized lists. At play time, when autoCreat is set,
 * CreatLevel rebuilds that stored layout instead of generating a new one.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadMapCreator : MonoBehaviour 
{

    public GameObject[] maps;

    public int easyCount;
    public int mediumCount;
    public int hardCount;

    private int easyCountSave;
    private int mediumCountSave;
    private int hardCountSave;

    public GameObject startMap;
    public GameObject endMap;

    public int nowIndex;

    public bool autoCreat = true;

    public List<Vector2> mapIndex = new List<Vector2>();

    public List<Map> loadmap = new List<Map>();

    public List<string> mapsName;
    public List<Vector3> mapsPosition;
    public List<Vector3> mapsAnlge;

    public Vector3 startMapPosition;
    public Vector3 endMapPosition;

    public Vector3 startMapAngle;
    public Vector3 endMapAngle;

    public Vector2 nowVec = Vector2.zero;
    public int roadNumber = 10;
    public float BestTime;
	// Use this for initialization
	void Start () 
    {
        if (autoCreat)
        {
            CreatLevel();
        }
	}

    public void CreatLevel ()
    {
        // Each stored name is matched against the prefab names. A name with no matching prefab
        // places nothing, and every prefab with that name is placed.
        for (int i = 0; i < mapsName.Count; i++)
        {
            for (int j = 0; j < maps.Length; j++)
            {
                if (mapsName[i] == maps[j].name)
                {
                    GameObject.Instantiate(maps[j], mapsPosition[i], Quaternion.Euler(mapsAnlge[i]));
                    
                }
            }
        }
        GameObject.Instantiate(startMap, startMapPosition, Quaternion.Euler(startMapAngle));
        GameObject.Instantiate(endMap, endMapPosition, Quaternion.Euler(endMapAngle));
    }

    [ContextMenu("CreatMap")]
    void CrearWorld ()
    {
        Clear ();

        // The quotas are counted down on copies, so the inspector counts stay set for the next
        // run.
        easyCountSave = easyCount;
        mediumCountSave = mediumCount;
        hardCountSave = hardCount;

        // The loop runs until every quota is used up, or the 1000-attempt cap runs out.
        int forTime = 1000;
	    while (easyCountSave > 0 || mediumCountSave > 0 || hardCountSave > 0)
        {
            CreatOne();
            forTime--;
            if (forTime <= 0)
            {
                break;
            }
        }

        // The start tile goes at the grid origin and is inserted at index 0, so the last list
        // entry is still the last generated tile. The first generated tile sits at (0, 0, 130),
        // because CreatOne enters it heading (0, 1).
        Map newMapStart = ((GameObject)Instantiate(startMap, new Vector3(0,0,0),Quaternion.Euler(0,0,0))).GetComponent<Map>();
        loadmap.Insert (0,newMapStart);
        newMapStart.transform.parent = transform;
        //设置起点初始点
        startMapPosition = newMapStart.transform.position;
        startMapAngle = newMapStart.transform.eulerAngles;

        
        // The end cell is one step past the last tile along its exit. For example, a last tile at
        // cell (2, 3) exiting (1, 0) gives cell (3, 3), which is world position (390, 0, 390).
        nowVec += loadmap[loadmap.Count-1].outMapVec;

        Map newMapEnd= ((GameObject)Instantiate(endMap, new Vector3(nowVec.x * 130 ,0,nowVec.y * 130),Quaternion.Euler(0,0,0))).GetComponent<Map>();

        // The end tile's yaw faces back against the exit direction: x 1 gives 270, x -1 gives 90,
        // y 1 gives 180 and y -1 gives 0. When more than one test matches, the later one wins.
        if (loadmap[loadmap.Count -1].outMapVec.x == 1)
        {
            newMapEnd.transform.localEulerAngles =new Vector3 (0, 270 ,0);
        }
        if (loadmap[loadmap.Count - 1].outMapVec.x == -1)
        {
            newMapEnd.transform.localEulerAngles = new Vector3(0, 90, 0);
        }
        if (loadmap[loadmap.Count - 1].outMapVec.y == 1)
        {
            newMapEnd.transform.localEulerAngles = new Vector3(0, 180, 0);
        }
        if (loadmap[loadmap.Count - 1].outMapVec.y == -1)
        {
            newMapEnd.transform.localEulerAngles = new Vector3(0, 0, 0);
        }

        loadmap.Add(newMapEnd);
        newMapEnd.transform.parent = transform;

        endMapPosition = newMapEnd.transform.position;
        endMapAngle = newMapEnd.transform.eulerAngles;


        // The target time allows 13 per generated tile, so 10 tiles give 130.
        BestTime = mapsName.Count * 13;

    }

    void Clear ()
    {
        nowIndex = 0;
        nowVec = Vector2.zero;
        for (int i = 0; i < loadmap.Count; i++)
        {
            if (loadmap[i] != null)
            {
                // DestroyImmediate is used because this runs from an editor context menu, where a
                // deferred Destroy is not allowed. Entries that are already destroyed are skipped.
                DestroyImmediate(loadmap[i].gameObject);
            }
        }

        mapIndex.Clear ();

        loadmap.Clear();

        mapsName.Clear();
        mapsPosition.Clear();
        mapsAnlge.Clear();
    }

    void CreatOne ()
    {
        int randomMapIndex = Random.Range(0, maps.Length);

        // A pick whose difficulty quota is already used up places nothing but still uses one of
        // CrearWorld's attempts.
        if (maps[randomMapIndex].GetComponent<Map>().easy)
        {
            if (easyCountSave > 0)
            {
                easyCountSave--;
            }
            else
            {
                return;
            }
        }

        if (maps[randomMapIndex].GetComponent<Map>().medium)
        {
            if (mediumCountSave > 0)
            {
                mediumCountSave--;
            }
            else
            {
                return;
            }
        }

        if (maps[randomMapIndex].GetComponent<Map>().hard)
        {
            if (hardCountSave > 0)
            {
                hardCountSave--;
            }
            else
            {
                return;
            }
        }

        Vector2 oldRotate;

        // The first tile is entered heading +z from the start tile. Each later tile is entered
        // along the previous tile's exit.
        if (nowIndex == 0)
        {
            oldRotate = new Vector2(0, 1);
        }
        else
        {
            oldRotate = loadmap[loadmap.Count-1].outMapVec;
        }

        nowVec += oldRotate;


        // The cell moves one step per tile and becomes a world position at 130 units per cell. For
        // example, cell (1, 2) gives (130, 0, 260).
        Map newMap = ((GameObject)Instantiate(maps[randomMapIndex], new Vector3(nowVec.x * 130, 0, nowVec.y * 130), Quaternion.Euler(0, 0, 0))).GetComponent<Map>();
        // Naming the instance after its prefab drops the (Clone) suffix, so CreatLevel can match
        // the stored name later.
        newMap.gameObject.name = maps[randomMapIndex].name;
        newMap.ChooseRotateRandom(oldRotate);

        newMap.transform.parent = transform;
        loadmap.Add(newMap);
        mapIndex.Add(nowVec);

        mapsName.Add(newMap.gameObject.name);
        mapsPosition.Add(newMap.transform.position);
        mapsAnlge.Add(newMap.transform.eulerAngles);



        nowIndex++;
    }


}
