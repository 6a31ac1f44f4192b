/*
 * Every frame, shows the sun's remaining evolution time as hours, minutes and seconds with
 * localized unit labels, and shows the evolution button only when that time is zero.
 */
using UnityEngine;
using UnityEngine.UI;
public class mySun_Panel : MonoBehaviour {
	public Text label_remainTime;
	
	public GameObject btn_evolution;

	// Update is called once per frame
	void Update () {
		float r = Singleton<mySun>.Instance.getRemainTime();
		System.TimeSpan t = System.TimeSpan.FromSeconds(r);
		// (int)TotalHours lets the hour count exceed 24; for example, 90000 seconds shows 25
		// hours.
		string answer = string.Format("{0:D2}" + Singleton<Lang>.Instance.getString("hour")+":{1:D2}"+Singleton<Lang>.Instance.getString("minute") + ":{2:D2}" 
							+Singleton<Lang>.Instance.getString("seconds"),
				(int)t.TotalHours,
				t.Minutes,
				t.Seconds);
		label_remainTime.text = answer;	
		if(r <= 0)
		{
			btn_evolution.SetActive(true);
		}else{
			btn_evolution.SetActive(false);
		}		
	}
	public void LevelUp()
	{
		// Panels are closed only when the level-up succeeds.
		if(Singleton<mySun>.Instance.LevelUp())
			Singleton<PanelManager>.Instance.SetActiveAllPanel(false);
	}
}
