/*
 * One skin set: its variant prefabs, which GetNewItem picks from uniformly, and a keep chance from
 * 0 to 1.
 */
using System;
using UnityEngine;
[Serializable]
public class ItemSkinMember
{
    public string skinName;
    public GameObject[] skinList;
    public float density = 1;

    public GameObject GetNewItem ()
    {
        return skinList[UnityEngine.Random.Range(0, skinList.Length)];
    }
}
