using UnityEngine;

// 필드의 게임오브젝트를 담당하는 클래스. 나무 위에 게임오브젝트 표시.
public class putPrefabOnField: Singleton<putPrefabOnField> {

	public void putPrefab(GameObject prefab,Transform parent)
	{
		GameObject created = Instantiate(prefab,parent);
		created.transform.parent = parent;
	}
	public void destroyAllChild(Transform parent)
	{
		foreach(Transform child in parent)
		{
			Destroy(child.gameObject);
		}
	}
}
