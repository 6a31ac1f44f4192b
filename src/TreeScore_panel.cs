/*
 * Shows the tree-height leaderboard: it records a quest step, makes sure the player is logged in
 * to the leaderboard service, submits the tree's current height, then requests the rankings and
 * passes them to the score panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreeScore_panel:MonoBehaviour{
	public wormScore_panel scorePanel_total;
	public GameObject loading;

	public void open(){
		Singleton<QuestCenter> .Instance.SetTreePlantMeet ();
		if (Singleton<PlaygamesLeaderManager> .Instance.isLogined()) {
			gameObject.SetActive (true);
			Singleton<PlaygamesLeaderManager> .Instance.ReportScore_tree (Singleton<Tree> .Instance.CurHeight,result=>{
				loadScore();
			});
		} else {
			// If login fails, the panel stays hidden and no score is sent.
			Singleton<PlaygamesLeaderManager> .Instance.Login (result => {
				if (result) {
					gameObject.SetActive (true);
					Singleton<PlaygamesLeaderManager> .Instance.ReportScore_tree (Singleton<Tree> .Instance.CurHeight,re=>{
						loadScore();
					});
				}
			});
		}
	}

	public void loadScore(){
		loading.SetActive (true);
		Singleton<PlaygamesLeaderManager> .Instance.readData_Tree (OnData);
	}

	public void OnData(List<PlaygamesLeaderManager.rankformat> list,PlaygamesLeaderManager.rankformat me){
		loading.SetActive (false);
		scorePanel_total.setText (list,me);
	}
}
