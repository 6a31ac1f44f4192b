/*
 * Places a fruit at a position under an id and shows it. Clicking it opens the revolution fruit
 * panel, and the id is not used there.
 */
using UnityEngine;

public class RevolutionFruit : MonoBehaviour {

	public string id;

	public void put(string id, Vector3 position)
	{
		this.id = id;
		transform.position = position;
		this.gameObject.SetActive(true);
	}
	
	void OnClick()
	{
		PanelManager.Instance.openRevolutionFruit();
	}
}
