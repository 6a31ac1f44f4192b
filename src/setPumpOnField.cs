/*
 * Keeps the pump in USE on the field: when a shop change picks a new pump id, it replaces
 * position's children with the prefab named after that id, at local origin, and keeps it in
 * curPump.
 */
using UnityEngine;
using UnityEngine.UI;

public class setPumpOnField : MonoBehaviour {

	public GameObject[] prefabs;
	public Transform position;
	public GameObject curPump;

	private string curid = "none";

	// Use this for initialization
	void Awake () {
		ItemShop.Shop.Instance.addOnStateChange(itemSateChange);
	}




	private void itemSateChange()
	{
		if(curid == ItemShop.Shop.Instance.getCurUsePump())
			return;
		// curid is stored before the lookup, so an id with no prefab is remembered and skipped
		// afterwards.
		curid = ItemShop.Shop.Instance.getCurUsePump();
		GameObject prefab = findObjcet(ItemShop.Shop.Instance.getCurUsePump());
		if(prefab == null)
			return;
			
		
		foreach(Transform child in position)
		{
			Destroy(child.gameObject);
		}
		curPump = Instantiate(prefab,position);
		curPump.transform.parent = position;
		curPump.transform.localPosition = Vector3.zero;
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
