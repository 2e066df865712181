using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tracks the cargo objects named "good" that are inside this trigger volume, and posts "GoodsOver"
/// once it has stayed empty for more than 4 seconds.
/// </summary>
public class GoodTriger : MonoBehaviour
{
    public int totleGoods;
    public List<GameObject> goods;
    public float noGoodTime;
    public bool isOver;
    // Use this for initialization
    void Start()
    {
    
    }

    /// <summary>
    /// Destroyed cargo leaves null entries behind; they are removed here, and i is stepped back so
    /// the element shifted into slot i is not skipped.
    /// </summary>
    void ClearUpEmpty()
    {
        for (int i = 0; i < goods.Count; i++)
        {
            if (goods[i] == null)
            {
                goods.RemoveAt(i);
                i--;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Once "GoodsOver" has been posted this never resets, so the notification goes out at most
        // once per instance.
        if (isOver)
        {
            return;
        }

        // The empty-time counter restarts whenever any cargo is back in the volume, so only an
        // unbroken 4 s of emptiness counts. Cargo destroyed inside the volume sends no exit, so
        // its null entry is cleared first.
        ClearUpEmpty();
        if (goods.Count <= 0)
        {
            noGoodTime += Time.deltaTime;
        }
        else
        {
            noGoodTime = 0;
        }

        if (!isOver && noGoodTime > 4)
        {
            isOver = true;
            NotificationCenter.DefaultCenter.PostNotification(this, "GoodsOver");
        }
    }

    public bool IsInList(GameObject obj)
    {
        if (goods.Contains(obj))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the first cargo whose GoodItem key equals goodName, or null when none matches. Every
    /// entry must carry a GoodItem.
    /// </summary>
    public GameObject FingNeedGoods(string goodName)
    {
        // Nulls are cleared first so the GetComponent call below never runs on a destroyed object.
        ClearUpEmpty();
        for (int i = 0; i < goods.Count; i++)
        {
            if (goods[i].GetComponent<GoodItem>().key == goodName)
            {
                return goods[i];
            }
        }
        return null;
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "good")
        {
            if (goods.Contains(other.gameObject))
            {
                goods.Remove(other.gameObject);
            }
            ClearUpEmpty();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Matching is by object name, so any object named exactly "good" is counted, and Contains
        // keeps each one listed once.
        if (other.gameObject.name == "good")
        {
            if (!goods.Contains(other.gameObject))
            {
                goods.Add(other.gameObject);
            }
        }
    }

}
