/*
 * Shows the current fruit's sprite and a countdown from butterflyManager. All panels close when
 * the time reaches zero, or when GameStart launches the worm game.
 */
using UnityEngine;
using UnityEngine.UI;

public class RevolutionFruit_panel : MonoBehaviour {

	public Image img_title;
	public Text text_remaintime;
	void OnEnable()
	{
		img_title.sprite = DataBase.Instance.getSprite(butterflyManager.Instance.getCurrentFruitId());
	}
	// Update is called once per frame
	void Update () {
		// The cast truncates the time, so 3.7 is shown as "3".
		text_remaintime.text = (int)butterflyManager.Instance.remainTime_fruit+"";
		

		if(butterflyManager.Instance.remainTime_fruit<=0)
		{
			PanelManager.Instance.SetActiveAllPanel(false);
		}
	}

	public void GameStart()
	{
		butterflyManager.Instance.wormGame();
		PanelManager.Instance.SetActiveAllPanel(false);
	}
}
