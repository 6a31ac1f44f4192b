/*
 * Draws a tall tree using only three reused groups of ten child segments each. init creates the
 * groups and must run before Start, because Start's TreeChange fills those groups with copies of
 * the equipped tree's prefab. Every frame, Update decides which group is bottom, middle and top
 * around the camera, moves the three groups and renumbers each segment's dynamic height. The
 * window between the lowest and highest numbered segments is what isCurVisibleHeight and
 * getVisibleRange read.
 */
using UnityEngine;

public class TreeVisibleManager : Singleton<TreeVisibleManager>{
	[HideInInspector]
	public float YDif_group;
	[HideInInspector]
	public float YOfGroup0;
	public Transform initPosition;

	private int ChildNumberOfOnegroup = 10;
	public const float YDif_Child = 0.9517211f;
	private int ChildHeightStart = 1;
	private GameObject[] childGroups;
	private const int GroupNumber=3;
	public GameObject[] prefab_tree;
	private GameObject curPrefab;
	private string id="tree1";
	private TreeChild curPrefab_treeChild;

	int i=1;
	private int curBotHeight;
	private int curTopHeight;

	/// <summary>
	/// Top, Mid, Bot Three Group. This code is for Dynamic Child Group.
	/// </summary>
	[HideInInspector]
	public Transform bot ;
	[HideInInspector]
	public Transform mid;
	[HideInInspector]
	public Transform top ;


	public void GrowupAnimation(){
		for(int i=0;i<GroupNumber;i++){
			GameObject group=childGroups[i];
			for(int j=0;j<group.transform.childCount;j++){
				Transform t = group.transform.GetChild(j);
				TreeChild tc = t.GetComponent<TreeChild>();
				if(tc.myHeight_Dynamic==Singleton<Tree>.Instance.CurHeight){
					tc.popAnimation();
				}
			}
		}
	}


	public TreeChild getCurTreeChild(){
		return curPrefab_treeChild;
	}
	/// <summary>
	/// Height 0 sits at initPosition, and each unit adds YDif_Child, so height 10 is about 9.52
	/// above it.
	/// </summary>
	public float height2y(int height){
		return initPosition.transform.position.y+height*YDif_Child;

	}
	/// <summary>
	/// Counts whole segment steps above initPosition and adds one, so any y from initPosition to
	/// just under one step above gives 1.
	/// </summary>
	public int y2Height(float y){
		return (int)((y-initPosition.transform.position.y)/YDif_Child)+1;
	}

	public void init(){
		YDif_group = YDif_Child * ChildNumberOfOnegroup;
		// The null check stops repeated init calls from creating a second set of groups.
		if (childGroups == null) {
			childGroups = new GameObject[GroupNumber];
			for (int i = 0; i < GroupNumber; i++) {
				GameObject temp = new GameObject ();
				temp.transform.position = initPosition.position + new Vector3 (0, YDif_group * i, 0);
				temp.transform.parent = transform;
				childGroups [i] = temp;
			}
		}
		YOfGroup0=initPosition.transform.position.y;

		Singleton<ItemShop.Shop> .Instance.addOnStateChange (OnItemStateChange);
	}


	// Use this for initialization
	void Start () {
		TreeChange ();
	}

	void OnItemStateChange(){
		if(id!=Singleton<ItemShop.Shop>.Instance.getCurUseTree()){
			TreeChange ();
		}
	}
	public void TreeChange(){
		//Clear All child
		id = Singleton<ItemShop.Shop>.Instance.getCurUseTree();
		for (int i = 0; i < childGroups.Length; i++) {
			foreach (Transform child in childGroups[i].transform) {
				GameObject.Destroy (child.gameObject);
			}
		}
		//Dynamic Spawning.
		for (int i = 0; i < GroupNumber; i++) {
			for (int j = 0; j < ChildNumberOfOnegroup; j++) {
				GameObject temp=GameObject.Instantiate(findPrefab(id),new Vector3(transform.position.x,YOfGroup0+ChildNumberOfOnegroup*YDif_Child*i+j*YDif_Child,-j*0.01f),Quaternion.identity) as GameObject;
				temp.name=i+" , "+j;
				temp.transform.parent=childGroups[i].transform;
				temp.transform.localPosition=new Vector3(transform.position.x,j*YDif_Child,-j*0.01f);
				// Segments whose dynamic height is negative or above the tree's current height
				// start hidden.
				if(temp.GetComponent<TreeChild>().myHeight_Dynamic<0 || temp.GetComponent<TreeChild>().myHeight_Dynamic>Singleton<Tree>.Instance.CurHeight){
					temp.SetActive(false);				
				}
			}
		}
		curPrefab=findPrefab(id);
		curPrefab_treeChild = curPrefab.GetComponent<TreeChild>();
	}

	public void changeTaree(){
		if (i == 1) {
			i = 2;
		} else {
			i = 1;
		}
	}
	public GameObject findPrefab(string id){
		foreach (GameObject g in prefab_tree) {
			if (g.name == id) {
				return g;
			}
		}
		return null;
	}

	/// <summary>
	/// True only for heights from 1 up to the tree height that also lie in the bottom-to-top window
	/// set by Update.
	/// </summary>
	public bool isCurVisibleHeight(int height){
		if (height >= curBotHeight && height <= curTopHeight && height >0 && height<=Singleton<Tree>.Instance.CurHeight) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Example: at g=0 the window runs from -9 to 20, so with a tree height of 15 this returns (1,
	/// 15).
	/// </summary>
	public Vector2 getVisibleRange(){
		int hh = curTopHeight > Singleton<Tree>.Instance.CurHeight ? Singleton<Tree>.Instance.CurHeight : curTopHeight;
		int lh = curBotHeight > 1 ? curBotHeight : 1;
		return new Vector2 (lh, hh);
	}
	// Update is called once per frame
	void Update () {

		float cameraY = Camera.main.transform.position.y;
		// g is the index of the group-sized band that holds the camera, and g%3 picks which
		// physical group plays the middle role.
		int g = (int)(cameraY / YDif_group);
		int muti3 = g % 3;
		// C# keeps the sign of %, so a camera low enough to make g negative skips the update and
		// leaves the groups where they are.
		if (muti3 < 0) {
			return;
		}
		switch (muti3){
		case 0:
			top = childGroups [1].transform;
			mid = childGroups [0].transform;
			bot = childGroups [2].transform;
			break;
		case 1:
			top = childGroups [2].transform;
			mid = childGroups [1].transform;
			bot = childGroups [0].transform;
			break;
		case 2:
			top = childGroups [0].transform;
			mid = childGroups [2].transform;
			bot = childGroups [1].transform;
			break;
		}

		//Change Each Group Position
		top.transform.position = new Vector3 (top.transform.position.x, YDif_group * (g + 1) + YOfGroup0,mid.transform.position.z-0.1f);
		mid.transform.position = new Vector3 (mid.transform.position.x, YDif_group * (g) + YOfGroup0,mid.transform.position.z);
		bot.transform.position = new Vector3 (bot.transform.position.x, YDif_group * (g - 1) + YOfGroup0,mid.transform.position.z+0.1f);
		// Heights are global indexes. With g=2, middle segments get 21–30, top segments 31–40 and
		// bottom segments 11–20.
		for(int i=0;i<ChildNumberOfOnegroup;i++){
			TreeChild tc=top.GetChild(i).GetComponent<TreeChild>();
			tc.setDynamicHeight(ChildNumberOfOnegroup*(g + 1)+i+ChildHeightStart);
			TreeChild tc1= mid.GetChild(i).GetComponent<TreeChild>();
			tc1.setDynamicHeight(ChildNumberOfOnegroup*(g )+i+ChildHeightStart);
			TreeChild tc2=bot.GetChild(i).GetComponent<TreeChild>();
			tc2.setDynamicHeight(ChildNumberOfOnegroup*(g - 1)+i+ChildHeightStart);
		}

		curTopHeight=top.GetChild(ChildNumberOfOnegroup-1).GetComponent<TreeChild>().myHeight_Dynamic;
		curBotHeight=bot.GetChild(0).GetComponent<TreeChild>().myHeight_Dynamic;
	}

	/// <summary>
	/// Trigger all visible branch event
	/// </summary>
	public void TriggerTreeOnTouch(){

		// Needs Update to have run at least once, so that top, mid and bot are assigned.
		for (int i = 0; i < ChildNumberOfOnegroup; i++) {
			TreeChild tc = top.GetChild (i).GetComponent<TreeChild> ();
			tc.OneTreeTouchEvent ();
			TreeChild tc1 = mid.GetChild (i).GetComponent<TreeChild> ();
			tc1.OneTreeTouchEvent ();
			TreeChild tc2 = bot.GetChild (i).GetComponent<TreeChild> ();
			tc2.OneTreeTouchEvent ();
		}
	}


}
