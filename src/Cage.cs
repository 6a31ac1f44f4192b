/*
 * Holds two sets of transforms marking left and right positions.
 */
using UnityEngine;

public class Cage : Singleton<Cage> {

    public Transform[] leftPos;
    public Transform[] RightPos;

}
