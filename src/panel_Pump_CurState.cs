/*
 * Every frame, shows the pump singleton's nozzle, pump and total power as whole numbers, plus
 * icons for the current nozzle and pump. Each icon is looked up as the item id with an "_icon"
 * suffix. OpenNozzle and OpenPump switch which of the two sub-panels is shown, tint the selected
 * tab grey and the other one yellow, and record the choice in curSelect.
 */
using UnityEngine;

using UnityEngine.UI;
public class panel_Pump_CurState : Singleton<panel_Pump_CurState> {
	public Text label_nozzlePower;
	public Text label_pumpPower;
	public Text label_totalPower;
	public Image img_nozzle;
	public Image img_pump;
    public GameObject panel_pump, panel_nozzle;
  
    public Image btn_nozzle;
    public Image btn_pump;

    public int curSelect; // 2가 펌프
	
	// Update is called once per frame
	void Update () {
		label_nozzlePower.text = string.Empty + (int)Singleton<pump>.Instance.nozzlePower;
		label_pumpPower.text = string.Empty + (int)Singleton<pump>.Instance.pumpPower;
		label_totalPower.text = string.Empty + (int)Singleton<pump>.Instance.curPower;
		img_nozzle.sprite = Singleton<DataBase>.Instance.getSprite(Singleton<pump>.Instance.cur_nozzleid + "_icon");
		img_pump.sprite = Singleton<DataBase>.Instance.getSprite(Singleton<pump>.Instance.cur_pumpid + "_icon");
	}

  
    public void OpenNozzle()
    {
        // Both panels are hidden first so that only the chosen one is left active.
        panel_pump.SetActive(false);
        panel_nozzle.SetActive(false);

        panel_nozzle.SetActive(true);

        btn_pump.color = new Color(1, 1, 0, 1);
        btn_nozzle.color = new Color(0.8f, 0.8f, 0.8f, 1);

        curSelect = 1; // nozzle
    }
    public void OpenPump()
    {
        panel_pump.SetActive(false);
        panel_nozzle.SetActive(false);

        panel_pump.SetActive(true);

        btn_pump.color = new Color(0.8f, 0.8f, 0.8f, 1);
        btn_nozzle.color = new Color(1, 1, 0, 1);
        curSelect = 2; // pump
    }
}
