/*
 * Applies continuous hits to the tree from the equipped pump and nozzle. Their combined power is
 * recalculated whenever the shop reports a change. While the tree is at least 3 tall, Update calls
 * Tree.hitted every frame with that power scaled by amp and frame time. Below that height the
 * pump, nozzle and collider are hidden, checked at Start and on every growth event.
 */
using UnityEngine;

public class pump : Singleton<pump>
{
    public float curPower;  //현재 파워
    public float nozzlePower;   //노즐파워
    public float pumpPower;     //펌프파워


    public string cur_nozzleid;
    public string cur_pumpid;
    public GameObject pumpPos;
    public GameObject nozzlePos;
    public Transform hitTextpos;


    private float lastHitTextTime;
    /// <summary>
    /// Multiplier on curPower, 1 until setAmp changes it; it scales both the hit and the shown
    /// number.
    /// </summary>
    private float amp = 1;
    void Awake()
    {
        Singleton<ItemShop.Shop>.Instance.addOnStateChange(itemSateChange);
        Singleton<Tree>.Instance.addOnGrowUp(OnGrowUp);
    }
    void Start()
    {
        //처음 시작할 때, 노즐이 보이게할지 말지를 정함.
        if (Singleton<Tree>.Instance.CurHeight < 3)
        {
            pumpPos.SetActive(false);
            nozzlePos.SetActive(false);            
            GetComponent<Collider>().enabled = false;
        }
        else
        {
            pumpPos.SetActive(true);
            nozzlePos.SetActive(true);
            GetComponent<Collider>().enabled = true;
        }
    }
    void OnGrowUp(int val)
    {
        if(Singleton<Tree>.Instance.CurHeight <3)
        {
            pumpPos.SetActive(false);
            nozzlePos.SetActive(false);
            GetComponent<Collider>().enabled = false;
        }
        else
        {
            pumpPos.SetActive(true);
            nozzlePos.SetActive(true);
            GetComponent<Collider>().enabled = true;
        }

        // Reaching height 3 exactly shows the pump-available dialog and saves the game.
        if(val == 3)
        {
            Singleton<panel_dialog>.Instance.open(Singleton<Lang>.Instance.getString("nowPumpAvailiable"), Singleton<DataBase>.Instance.getSprite("suit1"));
            Singleton<FileManager>.Instance.Save();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(Singleton<Tree>.Instance.CurHeight >= 3)
        {
            if (curPower != 0)
            {
                // Power per second times frame time: curPower 4 and amp 2 at 60 fps give about
                // 0.133 per frame, 8 per second.
                float delta = curPower * amp * Time.deltaTime;
                Singleton<Tree>.Instance.hitted(delta);
               
                    // The text appears at most once per second of play time, measured on
                    // PlayTimeSave's counter.
                    if (lastHitTextTime + 1 < Singleton<PlayTimeSave>.Instance.playtime)
                {
                    float textPower = curPower * amp;
                    string powerStr = string.Empty;
                    // Values under 1 keep one decimal, e.g. 0.46 shows as 0.5; larger ones are
                    // truncated, so 7.9 shows as 7.
                    if (textPower < 1) {

                        powerStr = textPower.ToString("N1");
                    }
                    else
                    {
                        powerStr =  (int)textPower + string.Empty;
                    }
                        Singleton<popupTextMaker>.Instance.popupText2(GetComponent<setNozzleOnField>().curNozzle.GetComponent<hitposition>().position.position, powerStr, Color.green);
                    lastHitTextTime = Singleton<PlayTimeSave>.Instance.playtime;
                }



            }
        }

    }
    void itemSateChange()
    {
        string CurUsenozzleId = Singleton<ItemShop.Shop>.Instance.getCurUseNozzle();
        string CurUsepumpId = Singleton<ItemShop.Shop>.Instance.getCurUsePump();
        // Until both a nozzle and a pump are in use, the earlier power values stay unchanged.
        if(string.IsNullOrEmpty( CurUsenozzleId) || string.IsNullOrEmpty(CurUsepumpId))
        {
            return;
        }
        
        float nozzlepower = float.Parse(string.Empty + Singleton<DataBase>.Instance.getRecord(CurUsenozzleId)["power"]);
        float pumppower = float.Parse(string.Empty + Singleton<DataBase>.Instance.getRecord(CurUsepumpId)["power"]);

       


        nozzlePower =nozzlepower;        
        pumpPower = pumppower;

        // Total power is the plain sum, e.g. nozzle 1.5 and pump 2 give 3.5 per second before amp.
        curPower = nozzlepower +pumppower;

        cur_nozzleid = CurUsenozzleId;
        cur_pumpid = CurUsepumpId;

    }
    public void setAmp(float value)
    {
        amp = value;
    }
}
