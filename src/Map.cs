/*
 * A road tile placed on the level grid. Awake caches the child renderers and statically batches
 * the tile 0.1 s later. Start keeps only the numbered child that matches SceneChanger.index.
 * ChooseRotateRandom turns the tile to fit the direction it is entered from and records the
 * direction it exits in.
 */
using UnityEngine;

public class Map : MonoBehaviour{
    public bool easy;
    public bool medium;
    public bool hard;

    private Renderer[] list;
    public MapData[] mapDatas;

    public bool is90;

    public Vector2 outMapVec;

    void Awake()
    {
        list = transform.GetComponentsInChildren<Renderer>();
        Invoke("BatchObj", 0.1f);
    }

	// Use this for initialization
	void Start ()
    {
        // A tile without a child named 0 has no per-skin variants, so children 1 to 3 are not
        // looked up either.
        if (transform.FindChild("0") == null)
        {
            return;
        }

	    if (SceneChanger.index != 0)
        {
            transform.FindChild("0").gameObject.SetActive(false);
        }

        if (SceneChanger.index != 1)
        {
            transform.FindChild("1").gameObject.SetActive(false);
        }

        if (SceneChanger.index != 2)
        {
            transform.FindChild("2").gameObject.SetActive(false);
        }

        if (SceneChanger.index != 3)
        {
            transform.FindChild("3").gameObject.SetActive(false);
        }
	}

    void BatchObj()
    {
        StaticBatchingUtility.Combine(this.gameObject);
    }
    void SetDisVisibal()
    {
        for (int i = 0; i < list.Length; i++)
        {
            list[i].enabled = false;
        }
    }

    public void ChooseRotateRandom(Vector2 mapVec)
    {
        if (!is90)
        {
            // The direction table comes from a shared prefab for straight or 90-degree tiles, and
            // it replaces this tile's own mapDatas.
            mapDatas = Resources.Load<GameObject>("RoadMapData/0Road").GetComponent<Map>().mapDatas;
        }
        else
        {
            mapDatas = Resources.Load<GameObject>("RoadMapData/90Road").GetComponent<Map>().mapDatas;
            
        }
        

        for (int i = 0; i < mapDatas.Length; i++)
        {
            // Only the first row whose entry matches is used. If no row matches, the rotation and
            // outMapVec keep their previous values.
            if (mapDatas[i].inMap == mapVec)
            {
                int randomIndex = UnityEngine.Random.Range(0, mapDatas[i].outMap.Length);
                this.transform.eulerAngles = new UnityEngine.Vector3(0, mapDatas[i].outRotate[randomIndex], 0);
                outMapVec = mapDatas[i].outMap[randomIndex];
                return;
            }

        }

    }
    void SetVisibal()
    {
        for (int i = 0; i < list.Length; i++)
        {
            list[i].enabled = true;
        }
    }
}
