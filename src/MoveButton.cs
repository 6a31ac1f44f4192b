/*
 * Shows camera shortcut buttons as the tree grows, and moves the camera to the ground, treetop,
 * moon or current fruit when they are pressed. The ground and treetop buttons appear above height
 * 35, and the moon button above 112. The fruit button shows whenever the butterfly manager reports
 * a current fruit, with its sprite looked up by that fruit's id.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveButton : Singleton<MoveButton> {

	public GameObject btn_ground;
	public GameObject btn_Moon;
	public GameObject btn_RevolutionFruit ;
	public GameObject btn_Treetop;

	// Use this for initialization
	void Start () {
		Singleton<Tree>.Instance.addOnGrowUp (OnGrowUp);
		Singleton<butterflyManager>.Instance.addOnFruitStateChanged (OnFruitStateChanged);


		// Start repeats the growth checks so the buttons match a saved height without waiting for
		// a growth event. Nothing here hides these buttons again.
		if (Singleton<Tree>.Instance.CurHeight > 35) {
			btn_ground.SetActive(true);
			btn_Treetop.SetActive(true);

		}
		if (Singleton<Tree>.Instance.CurHeight > 112) {
			btn_Moon.SetActive(true);
		}
		
		btn_RevolutionFruit.SetActive (false);

	}

	void OnFruitStateChanged(){
		if (Singleton<butterflyManager>.Instance.currentFruit == null) {
			btn_RevolutionFruit.SetActive(false);
			

		}
		else {
			btn_RevolutionFruit.SetActive(true);
			btn_RevolutionFruit.GetComponent<Image>().sprite = Singleton<DataBase>.Instance.getSprite( Singleton<butterflyManager>.Instance.getCurrentFruitId());
		}

	}

	void OnGrowUp (int height ){
		if (Singleton<Tree>.Instance.CurHeight > 35) {
			btn_ground.SetActive(true);
			btn_Treetop.SetActive(true);
			
		}
		if (Singleton<Tree>.Instance.CurHeight > 112) {
			btn_Moon.SetActive(true);
		}

	}

	public void setOnRevolutionFruit(){
		// currentFruit is read without a null check. The fruit button is active only while a fruit
		// exists.
		Singleton<UIDraggableCamera>.Instance.setPoisitionForce (Singleton<butterflyManager> .Instance.currentFruit.transform.position.y);
	}

	public void setPositionMoon(){
		if (Singleton<Tree>.Instance.CurHeight < 112)
						return;
				Singleton<UIDraggableCamera>.Instance.setPoisitionForce (Singleton<TreeVisibleManager> .Instance.height2y (112));

	}
	public void setPositionGround(){
		Singleton<UIDraggableCamera>.Instance.setPoisitionForce (Singleton<TreeVisibleManager> .Instance.height2y (2) - 0.3f);
		
	}

	public void setPositionTreeTop(){
		// Aims seven below the current height, so a height of 50 moves the camera to height2y(43).
		Singleton<UIDraggableCamera>.Instance.setPoisitionForce (Singleton<TreeVisibleManager> .Instance.height2y (Singleton<Tree> .Instance.CurHeight-7));

	}
}
