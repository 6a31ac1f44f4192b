/*
 * Spawns fruit sprites on the tree and credits fruit to Cargo. Start builds a pool of inactive
 * instances for each fruit prefab, keyed "fruit1", "fruit2" and so on. It then starts two
 * coroutines: mine, which each cycle walks the tree heights and rolls drop chances from
 * FruitRandomTable, and TutorialAdventage, which drops fruit1 every 2 seconds while the tree
 * height is 1. A drop either appears through putAppleOnUI, whose scale-up tween calls onfruit to
 * load the fruit and fade it, or goes straight into Cargo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class redappleMaker : MonoBehaviour {
	Color appleColor;
	Cargo cargo;
	Hashtable fruitsQueues=new Hashtable();
	public GameObject[] prefab_fruits;
	int count;

	Hashtable hash_prefab_fruits = new Hashtable();

	/// <summary>
	/// Caches prefab lookups by name. It returns null when no prefab has that name, and Instantiate
	/// in Start then fails.
	/// </summary>
	GameObject findFruitPrefab(string id)
	{
		if(hash_prefab_fruits[id]!=null)
		{
			return (GameObject)hash_prefab_fruits[id];
		}
		foreach(GameObject go in prefab_fruits)
		{
			if(go.name.Equals(id))
			{
				hash_prefab_fruits[id] = go;
				return go;
			}
		}
		return null;
	}
	FruitRandomTable levels;

	// Use this for initialization
	void Start () {
		
		levels = FruitRandomTable.Instance;

		// Each pool id is "fruit" plus the array position starting at 1, so a prefab with exactly
		// that name must exist.
		for(int j=0;j<prefab_fruits.Length;j++)
		{
			string idfruit = "fruit"+(j+1);
			fruitsQueues[idfruit] = new Queue();
			Queue queue_curFruit = (Queue)fruitsQueues[idfruit];
			// Pool size is 40 - j clamped to 30..40. For example, fruit1 gets 40 instances, fruit2
			// gets 39, and fruit11 and later get 30.
			for(int i =0;i<Mathf.Clamp(40-j,30,40);i++)
			{
				GameObject fruit =(GameObject) Instantiate(findFruitPrefab(idfruit));
				queue_curFruit.Enqueue(fruit);
				// appleColor ends up holding the last created instance's color, which putAppleOnUI
				// reuses for the tint.
				appleColor = fruit.GetComponent<SpriteRenderer>().color;
				fruit.GetComponent<SpriteRenderer>().color = new Color(appleColor.r, appleColor.g, appleColor.b, 1.0f);
				fruit.SetActive(false);
				fruit.transform.parent = transform;
			}
		}
			
		

		StartCoroutine("mine");
		StartCoroutine("TutorialAdventage");
		// cargo is assigned after the coroutines start. mine yields first and TutorialAdventage
		// waits 2 seconds first, so neither reads cargo before this line.
		cargo = Cargo.Instance;
		foreach(GameObject obj in prefab_fruits)
		{
			hash_prefab_fruits[obj.name] = obj;
		}

	}



	IEnumerator TutorialAdventage()
	{
		yield return new WaitForSeconds(2);
		while(Tree.Instance.CurHeight==1)
		{
			yield return new WaitForSeconds(2);
			putAppleOnUI(1,"fruit1");
		}
	}

	/// <summary>
	/// The position comes from the current tree child's getRandomApplePosition. The pool is used
	/// round-robin: the oldest instance is dequeued and re-enqueued. When more fruit is needed than
	/// the pool holds, a still-visible instance is reused and moved.
	/// </summary>
	public void putAppleOnUI(int HeightToMakeApple,string id)
	{
		Vector2 centerOffset = new Vector3(0,1.6f);
		Vector2 randomAreaRadius = new Vector3(1.1f,1f);

		float xOffset = -0.01624025f;
		float treeY = TreeVisibleManager.Instance.YOfGroup0 + (HeightToMakeApple-2)*TreeVisibleManager.YDif_Child;
		centerOffset += new Vector2(xOffset,treeY);

		Vector3 pos = centerOffset + Random.insideUnitCircle*(randomAreaRadius.x * 0.4f);
		pos += new Vector3(0,0,-0.2f);
		pos = TreeVisibleManager.Instance.getCurTreeChild().getRandomApplePosition(HeightToMakeApple);
		GameObject go =(GameObject) ((Queue)fruitsQueues[id]).Dequeue();
		((Queue)fruitsQueues[id]).Enqueue(go);

		go.SetActive(true);
		go.transform.position = pos;
		go.GetComponent<SpriteRenderer>().material.color = new Color(appleColor.r, appleColor.g, appleColor.b, 0.8f);

		// Grows from zero to the prefab's scale over 0.4 s, after a random delay of 0 to 4 s.
		// iTween then calls onfruit on this object with the id and the instance.
		go.transform.localScale = Vector3.zero;
		float randomscale = 1;
		Hashtable h = new Hashtable();
		h.Add("scale",((GameObject)hash_prefab_fruits[id]).transform.localScale*randomscale);
		h.Add("time",0.4f);
		h.Add("delay",Random.Range(0f,4f));
		Hashtable hh = new Hashtable();
		hh[0] = id;
		hh[1] = go;
		h.Add("oncomplete","onfruit");
		h.Add("oncompleteparams",hh);
		h.Add("oncompletetarget",gameObject);
		iTween.ScaleTo(go,h);
	}

		
	/// <summary>
	/// Credits one fruit of this id to Cargo, then fades the sprite out over 0.1 s after a 0.3 s
	/// delay.
	/// </summary>
	public void onfruit(System.Object param)
	{
		string id =(string)((Hashtable)param)[0];
		GameObject go1 = (GameObject)((Hashtable)param)[1];
		cargo.Load(id,1);
		Hashtable h = new Hashtable();
		h.Add("time",0.1f);
		h.Add("delay",0.3f);
		h.Add("alpha",0);
		iTween.FadeTo(go1,h);
	}





	/// <summary>
	/// Each cycle scans heights from 1 to the current height (capped at 3000), then waits 0.1 s.
	/// </summary>
	IEnumerator mine()
	{
		yield return null;		
		while(true)
		{
			int Height = Tree.Instance.CurHeight;

			if(3000<Height)
				Height = 3000;
			
			for(int height=1;height < Height+1 ; height++)
			{

				// workerrand is 0..19, so a height gets rolls only when CurLevel is greater. For
				// example, at level 5 that is a 5 in 20 chance.
				int workerrand = UnityEngine.Random.Range(0, 20);
				int rand1 = UnityEngine.Random.Range(0, 1000);			
				int rand2 = UnityEngine.Random.Range(0, 1000);			
				int rand3 = UnityEngine.Random.Range(0, 1000);			
				int rand4 = UnityEngine.Random.Range(0, 1000);			
				int rand5 = UnityEngine.Random.Range(0, 1000);			
				int rand6 = UnityEngine.Random.Range(0, 1000000);			
				// Table entry j uses rands[j]. The first five roll out of 1000 and the sixth out
				// of 1000000, so getProb values are read on those scales, and each height can have
				// at most six entries.
				int[] rands = {rand1,rand2,rand3,rand4,rand5,rand6};
				if(Tree.Instance.CurLevel > workerrand)
				{
					for (int j = 0; j < levels.getLength(height);j++)
					{
						if (rands[j] < levels.getProb(height, j))
						{
							string id =  "fruit" + levels.getName(height, j);
							Vector2 range = TreeVisibleManager.Instance.getVisibleRange(); 

							// && binds tighter than ||. Fruit is shown below height 20, within 20
							// of the top, or inside the visible range widened by 50. Anywhere else
							// it is shown only when workerrand is 1, and otherwise loaded into
							// Cargo directly.
							if(height<20 || height>Tree.Instance.CurHeight-20 || height>range.x-50 && height<range.y+50)
							{
								putAppleOnUI(height,id);
							}
							else
							{
								if(workerrand == 1) //워커가 수집가도 아닐때
									putAppleOnUI(height,id);
								else
								{
									cargo.Load (id, 1);		
								}
							}
						}
					}
				}
				// Yields every 100 heights so that scanning a tall tree is spread over several
				// frames.
				if(height % 100 == 0)
				{
					yield return null;
				}
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
}
