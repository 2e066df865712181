/*
 * One row of the direction table: an entry direction, plus exit yaws and exit directions that are
 * indexed together.
 */
using System;
using UnityEngine;

[Serializable]
public class MapData
{
    public Vector2 inMap;
    public float[] outRotate;
    public Vector2[] outMap;
}
