using UnityEngine;

public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
		int i = -1000;
		Transform[] childs = this.GetComponentsInChildren<Transform>();
		int zz = 0;
		foreach(Transform child in childs)
		{
			zz++;
			if(child != child.root)
			{
				SpriteRenderer a = child.GetComponent<SpriteRenderer>();
				ParticleSystemRenderer b = child.GetComponent<ParticleSystemRenderer>();
				if(a != null)
				{
					a.sortingOrder+=i;
				}
				if(b != null)
				{
					b.sortingOrder+=i;
				}
			}
		}


	}
}
