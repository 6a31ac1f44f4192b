/*
 * Loads the scene at build index sceneid when change is called.
 */
using UnityEngine;

public class scenechange : MonoBehaviour {

	public int sceneid;
	public void change()
	{
		Application.LoadLevel(sceneid);
	}
}
