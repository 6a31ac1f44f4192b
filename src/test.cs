/*
 * At Start, lowers the sorting order of every sprite and particle renderer under this object by
 * 1000, so an order of 5 becomes -995.
 */
using UnityEngine;

public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
		int offset = -1000;
		Transform[] childs = this.GetComponentsInChildren<Transform>();
		int count = 0;
		foreach(Transform child in childs)
		{
			count++;
			// The hierarchy root is skipped, so if this object is the root its own renderers keep
			// their order.
			if(child != child.root)
			{
				SpriteRenderer spriteRenderer = child.GetComponent<SpriteRenderer>();
				ParticleSystemRenderer particleRenderer = child.GetComponent<ParticleSystemRenderer>();
				if(spriteRenderer != null)
				{
					spriteRenderer.sortingOrder+=offset;
				}
				if(particleRenderer != null)
				{
					particleRenderer.sortingOrder+=offset;
				}
			}
		}


	}
}
