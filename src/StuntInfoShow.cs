/*
 * Keeps an on-screen stack of stunt score lines. AddNewSuntInfo clones the simpleText template and
 * puts the new line at index 0, so the newest line is first. Update slides each line toward its
 * slot, counts down its hold time, then fades and destroys it. A line's slot follows its list
 * index, so inserting a line pushes older ones down by 30 units.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class StuntInfoShow : MonoBehaviour {
    public GameObject simpleText;
    public List<StuntTextData> list = new List<StuntTextData>();
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        for (int i = 0; i < list.Count; i++)
        {
            // Each line moves 10*deltaTime of the remaining way toward (-100, -100-i*30) per
            // frame, e.g. index 2 heads for (-100, -160).
            list[i].info.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(list[i].info.GetComponent<RectTransform>().anchoredPosition,new Vector2(-100,-100-i*30),10*Time.deltaTime);
            list[i].keepTime -= Time.deltaTime;
            if (list[i].keepTime <= 0)
            {
                // Alpha falls by one per second, so an opaque line fades out about a second after
                // its hold time ends, and its color is reset to white.
                list[i].info.color = new Color(1, 1, 1, list[i].info.color.a - Time.deltaTime);
                if (list[i].info.color.a <= 0)
                {
                    Destroy(list[i].info.gameObject);
                    list.RemoveAt(i);
                    // Stepping back keeps the next entry, now shifted into slot i, from being
                    // skipped.
                    i--;
                }
            }
        }
	}
    /// <summary>
    /// Repeating the newest stunt adds to its score and restores its hold time and full alpha
    /// instead of adding another line.
    /// </summary>
    public void AddNewSuntInfo(string sname, int score)
    {
        if (list.Count != 0)
        {
            // Only the newest line is compared, so a name repeated after a different stunt starts
            // a fresh line.
            if (sname != list[0].stuntName)
            {
                StuntTextData newInfo = new StuntTextData();
                GameObject newInfoGO = (GameObject)GameObject.Instantiate(simpleText);
                newInfoGO.transform.parent = transform;
                newInfoGO.transform.position = simpleText.transform.position;
                newInfoGO.transform.rotation = simpleText.transform.rotation;
                newInfoGO.transform.localScale = Vector3.one;
                newInfo.info = newInfoGO.GetComponent<Text>();
                newInfo.stuntName = sname;
                newInfo.score = score;
                newInfo.SetText();
                list.Insert(0,newInfo);
            }
            else
            {
                list[0].score += score;
                list[0].keepTime = 1f;
                list[0].info.color = new Color(1, 1, 1, 1);
                list[0].SetText();
            }
        }
        else
        {
            StuntTextData newInfo = new StuntTextData();
            GameObject newInfoGO = (GameObject)GameObject.Instantiate(simpleText);
            newInfoGO.transform.parent = transform;
            newInfoGO.transform.position = simpleText.transform.position;
            newInfoGO.transform.rotation = simpleText.transform.rotation;
            newInfoGO.transform.localScale = Vector3.one;
            
            newInfo.info = newInfoGO.GetComponent<Text>();
            newInfo.stuntName = sname;
            newInfo.score = score;
            newInfo.SetText();
            list.Insert(0, newInfo);
        }
    }
}
[System.Serializable]
public class StuntTextData
{
    public Text info;
    public string stuntName;
    public int score;
    public float keepTime = 1f;
    public void SetText()
    {
        info.text = stuntName + "+" + score;
    }
}
