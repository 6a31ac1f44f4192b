/*
 * At Awake, sets the sorting layer and order on this object's Renderer, which must be present.
 */
using UnityEngine;

public class sortOrder : MonoBehaviour {

	public string layer;
	public int order;


	void Awake () {
		Renderer r = GetComponent<Renderer>();
		r.sortingLayerName = layer;
		r.sortingOrder = order;
	}
}
