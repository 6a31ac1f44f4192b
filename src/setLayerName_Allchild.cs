/*
 * At Awake, sets the sorting layer of every Renderer on this object and its active children to
 * name, skipping the hierarchy root.
 */
using UnityEngine;

public class setLayerName_Allchild : MonoBehaviour {

    public string name;

	// Use this for initialization
	void Awake () {
		Transform[] childs = this.GetComponentsInChildren<Transform>();
        
		foreach(Transform child in childs)
		{
			if(child == child.root) continue;
			
			Renderer childRenderer = child.GetComponent<Renderer>();
			if(childRenderer != null)
				childRenderer.sortingLayerName = name;
		}
		
	}

}
