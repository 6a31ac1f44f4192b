/*
 * Keeps the nozzle in USE on the field: when a shop change picks a new nozzle id, it clears
 * position's children and spawns the prefab named after that id, keeping it in curNozzle.
 */
using UnityEngine;
using UnityEngine.UI;

public class setNozzleOnField : MonoBehaviour {

	public GameObject[] prefabs;
	public Transform position;
	public GameObject curNozzle;

	private string curid = "none";

	// Use this for initialization
	void Awake () {
		ItemShop.Shop.Instance.addOnStateChange(itemSateChange);
	}

	private void itemSateChange()
	{
		if(curid == ItemShop.Shop.Instance.getCurUseNozzle())
			return;
		curid = ItemShop.Shop.Instance.getCurUseNozzle();
		GameObject prefab = findObjcet(ItemShop.Shop.Instance.getCurUseNozzle());
		if(prefab == null)
			return;

		
		// Destroy takes effect at the end of the frame, so the old child briefly coexists with the
		// new one.
		foreach(Transform child in position)
		{
			Destroy(child.gameObject);
		}
		curNozzle = Instantiate(prefab,position);
		curNozzle.transform.parent = position;
		curNozzle.transform.localPosition = Vector3.zero;
	}

	private GameObject findObjcet(string id)
	{
		
		foreach(GameObject go in prefabs)
		{
			if(go.name.Equals(id))
				return go;
		}
		return null;
	}
}
