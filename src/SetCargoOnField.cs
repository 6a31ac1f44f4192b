/*
 * Shows the cargo in USE on the field: when a shop change picks a new cargo id, it clears
 * position's children and spawns the prefab named after that id at its local origin.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetCargoOnField : MonoBehaviour {

	public GameObject[] prefabs;
	public Transform position;

	private string curid = "none";


	// Use this for initialization
	void Awake () {
		ItemShop.Shop.Instance.addOnStateChange(itemSateChange);

	}

	private void itemSateChange()
	{
		// curid is stored before the prefab lookup, so an id with no matching prefab is not
		// retried on later changes.
		if(curid == ItemShop.Shop.Instance.getCurUseCargo())
			return;
		curid = ItemShop.Shop.Instance.getCurUseCargo();
		GameObject prefab = findObjcet(ItemShop.Shop.Instance.getCurUseCargo());
		if(prefab == null)
			return;
		foreach(Transform child in position)
		{
			Destroy(child.gameObject);
		}
		GameObject cargo = Instantiate(prefab,position);
		cargo.transform.parent = position;
		cargo.transform.localPosition = Vector3.zero;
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
