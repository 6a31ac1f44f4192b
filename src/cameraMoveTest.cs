/*
 * Component whose Start and Update both do nothing.
 */
using UnityEngine;

public class cameraMoveTest : MonoBehaviour {
    void Start() {
    }
    void Update() {
    }
}
