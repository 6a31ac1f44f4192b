/*
 * Each frame, places this UI element at the main camera's screen position of obj.
 */
using UnityEngine;
using UnityEngine.UI;

public class ui_fallowObj : MonoBehaviour
{
	public Transform obj;


	void Update(){
		transform.position=Camera.main.WorldToScreenPoint(obj.position);

	}
}
