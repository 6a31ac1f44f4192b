/*
 * Runs a recurring cloud event once quest14 is complete or rewarded. Each frame it checks the
 * 400-second countdown from lastCloudTime and warns once when under 60 seconds remain. At zero it
 * starts the cloudManager event for 30 seconds and resets lastCloudTime, so the zero check does
 * not fire again on the next frame. stopcloud ends the event and rearms the warning.
 */
using UnityEngine;
using UnityEngine.UI;

public class orora : Singleton<orora> {
	private const float cloudTime = 400;
	private const float time = 30;
 	public float lastCloudTime;
	public GameObject icon_cloud;
    bool isAlarmTriggered = false;
	public void init(float lastcloudtime)
	{
		lastCloudTime = lastcloudtime;
	}
	// Update is called once per frame
	void Update () {

		if(Singleton<QuestCenter>.Instance.getState("quest14") == QuestCenter.qState.rewarded ||
		Singleton<QuestCenter>.Instance.getState("quest14") == QuestCenter.qState.complete)			
		{
			float remain = getRemainTime();
			if(remain < 60 && !isAlarmTriggered)
			{
				isAlarmTriggered = true;
				Singleton<Notice>.Instance.Msg_Red(Singleton<Lang>.Instance.getString("cloudwind1minute"));
			}
			// getRemainTime clamps negative values to 0, so this exact comparison holds once the
			// countdown has run out.
			if(remain == 0)
			{
				icon_cloud.SetActive(true);
				lastCloudTime = Singleton<PlayTimeSave>.Instance.playtime;
				Singleton<cloudManager>.Instance.StartPartitime();
				Singleton<Notice>.Instance.Msg_Red(Singleton<Lang>.Instance.getString("cloudwindstart"));
				Invoke("stopcloud",time);
			}	
		}
			
	}
	public float getRemainTime()
	{
		float elapsed = Singleton<PlayTimeSave>.Instance.playtime - lastCloudTime;
		float r = cloudTime - elapsed;
		if(r < 0)r = 0;
		return r;
	}
	void stopcloud()
	{
		icon_cloud.SetActive(false);
        isAlarmTriggered = false;
		Singleton<cloudManager>.Instance.StopPartitime();
		Singleton<Notice>.Instance.Msg_Red(Singleton<Lang>.Instance.getString("cloudwindended"));
	}
}
