/*
 * Component with an empty Start; it does nothing at runtime.
 */
using UnityEngine;

public class zOrderSet : MonoBehaviour {
    void Start () {
    }
}
