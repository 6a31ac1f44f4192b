using UnityEngine;

public class setLayerName_Allchild : MonoBehaviour {

    public string name;

	// Use this for initialization
	void Awake () {
		Transform[] childs = this.GetComponentsInChildren<Transform>();
        
		foreach(Transform child in childs)
		{
			if(child == child.root) continue;
			
			Renderer b = child.GetComponent<Renderer>();
			if(b != null)
				b.sortingLayerName = name;
		}
		
	}

}
