/*
 * A butterfly that, once placed by init and Start, hits the tree every second with a force from
 * butterflyManager based on its height and on the level parsed from its id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class butterfly_unit : MonoBehaviour
{
    public string id;
    public int level;
	[HideInInspector]
	public float ypos;

	public void init(float ypos)
	{
		this.ypos = ypos;
		// Example: id butterfly3 gives level 3. init must run before Start, which reads ypos.
		level = int.Parse (id.Replace("butterfly" , string.Empty));
	}

	// Use this for initialization
	void Start () 
	{
		transform.position = new Vector3 (0, ypos , transform.position.z-10);
		StartCoroutine ("hit");
	}
	
	IEnumerator hit()
	{
		while (true)
		{
			float force = Singleton<butterflyManager>.Instance.getPower (transform.position.y , level);
			yield return new WaitForSeconds (1);
			Singleton<Tree>.Instance.hitted (force);
			Singleton<popupTextMaker>.Instance.popupText2 (transform.position, ((int)force).ToString(), Color.green);
		}
	}

	public struct_string_float getStruc()
	{
		return new struct_string_float (id , ypos);
	}
}
