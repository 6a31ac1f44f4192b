/*
 * A component that only carries one Transform link, named position.
 */
using UnityEngine;

public class hitposition : MonoBehaviour {
	public Transform position;
}
