/*
 * Serializable set of minimum and maximum bounds for the x, y and z axes.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CoorLimits
{
    public float xMin;
    public float xMax;
    public float yMin;
    public float yMax;
    public float zMin;
    public float zMax;
}
