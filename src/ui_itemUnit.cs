/*
 * Shop row for one cargo, suit, pump or nozzle item. Start fills its texts, sprites, cost, stat
 * and fruit requirement slots from the DataBase record. It then registers renewUI with the Shop so
 * the lock, unlock, own and use visuals follow state changes. The unlock, buy and use actions go
 * through Shop. Cargo rows also refresh their unlock and equip buttons every frame according to
 * the current cargo level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using ItemShop;
public class ui_itemUnit : MonoBehaviour {
    public enum itemType
    {
        Cargo,
        Suit,
        pump,
        nozzle
    }
    public itemType itemtype;
    public string id;
    public GameObject stateLock;
    public GameObject stateUnlock;
	public GameObject stateOwn;

    public GameObject[] fruits;
    public Text[] titles;
    public Image[] sprites;
    
    public Text UnlockCost;
    public Text MaxCapacity;
    
    public GameObject state_equip;
    public GameObject btn_equip;

	public GameObject btn_unlock;

    private void Start()
    {
        initUI();


        Shop.Instance.addOnStateChange(renewUI);
    }

    /// <summary>
    /// Cargo rows show their maxCapacity; the other three types show power.
    /// </summary>
    string getAmount(Hashtable record)
    {
        switch (itemtype)
        {
            case itemType.Cargo:
                return record["maxCapacity"] + string.Empty;
            
            case itemType.Suit:
                return record["power"]+ string.Empty;
            case itemType.pump:
                return record["power"] + string.Empty;
            case itemType.nozzle:
                return record["power"] + string.Empty;
            default:
                return string.Empty;
        }
    }


    bool isCurUse()
    {
        switch (itemtype)
        {
            case itemType.Cargo:
                return Shop.Instance.getCurUseCargo().Equals(id);

            case itemType.Suit:
                return Shop.Instance.getCurUseSuit().Equals(id);
            case itemType.pump:
                return Shop.Instance.getCurUsePump().Equals(id);
            case itemType.nozzle:
                return Shop.Instance.getCurUseNozzle().Equals(id);
            default:
                return false;
        }
    }

    /// <summary>
    /// Example: 1234567 becomes "1,234,567".
    /// </summary>
    string intToMoneyStr(ulong val)
    {
        return string.Format("{0}", val.ToString("#,##0"));
    }

    void initUI()
    {
        foreach (Text t in titles)
        {
            t.text = Lang.Instance.getString(id);
        }
        foreach (Image i in sprites)
        {
            i.sprite = DataBase.Instance.getSprite(id);
        }
        Hashtable record = DataBase.Instance.getRecord(id);

        UnlockCost.text = intToMoneyStr(ulong.Parse(record["unlockCost"]+ string.Empty));
        MaxCapacity.text = getAmount(record);

        List<string> lstFruitKeys= new List<string>();
        // Every record key containing "fruit" counts as a requirement, and its value is the amount
        // needed.
        foreach (string key in record.Keys)
        {
            if( key.Contains("fruit"))
            {
                lstFruitKeys.Add(key);
            }
        }

        // Surplus slots are destroyed from the end. For example, 4 slots with 2 keys destroy slots
        // 3 and 2. The record must not have more fruit keys than there are slots.
        for(int i=fruits.Length-1;i>=lstFruitKeys.Count;i--)
        {
            Destroy(fruits[i]);
            fruits[i] = null;
        }

        // This is a string sort, so "fruit10" comes before "fruit2".
        lstFruitKeys.Sort();
        for(int i=0;i<lstFruitKeys.Count;i++)
        {
            string key = lstFruitKeys[i];
            int amount = int.Parse(string.Empty+record[lstFruitKeys[i]]);
            fruits[i].transform.Find("img").GetComponent<Image>().sprite = DataBase.Instance.getSprite(key);
            fruits[i].transform.Find("amount").GetComponent<Text>().text = string.Empty+amount;
            // The amount child is renamed to the fruit key after it is filled.
            fruits[i].transform.Find("amount").name = key;
        }

        renewUI();
    }
	
    public void renewUI()
    {
        
        ITEMSTATE state = ItemShop.Shop.Instance.getItemState(id);
        
        // OWN and USE share stateOwn and differ only in the equip badge and button, which are
        // optional and null-checked.
        if (state == ITEMSTATE.LOCK)
        {
            stateLock.SetActive(true);
            stateUnlock.SetActive(false);
            stateOwn.SetActive(false);
        }
        else if (state == ITEMSTATE.UNLOCK)
        {
            stateLock.SetActive(false);
            stateUnlock.SetActive(true);
            stateOwn.SetActive(false);
        }
        else if (state == ITEMSTATE.OWN)
        {
            stateLock.SetActive(false);
            stateUnlock.SetActive(false);
            stateOwn.SetActive(true);

            if(state_equip)
                state_equip.SetActive(false);

            if(btn_equip)
                btn_equip.SetActive(true);        
        }
        else if (state == ITEMSTATE.USE)
        {
            stateLock.SetActive(false);
            stateUnlock.SetActive(false);
            stateOwn.SetActive(true);
            if(state_equip)
                state_equip.SetActive(true);
            
            if(btn_equip)
                btn_equip.SetActive(false);
        }
    }

    public void unlock()
    {
        if (ItemShop.Shop.Instance.unlock(id))
        {
            renewUI();
            SoundManager.Instance.playSound("suc");
        }
        else
        {
            Notice.Instance.Msg_Red(Lang.Instance.getString("noMoney"));
        }
    }
    
    public void buy()
    {
        if (ItemShop.Shop.Instance.buy(id))
        {
			// A bought cargo is equipped immediately.
			if (itemtype==itemType.Cargo){
				Shop.Instance.useCargo(id);
			}
			
            renewUI();
            SoundManager.Instance.playSound("suc");
        }
        else
        {
            Notice.Instance.Msg_Red(Lang.Instance.getString("noFruit"));
        }
    }

	void Update()
	{
		if (itemtype==itemType.Cargo){
			// Ids have the form "cargoN". The unlock button shows only on the next level, so with
			// cargo3 in use only cargo4 shows it.
			int curLevel = int.Parse(Cargo.Instance.id.Replace("cargo",string.Empty));
			int itemLevel = int.Parse(id.Replace("cargo",string.Empty));
			
			if (itemLevel!=curLevel+1){
				btn_unlock.SetActive(false);
			}else{
				btn_unlock.SetActive(true);
			}
			
			// Runs after renewUI each frame, so cargo rows never keep an equip button.
			btn_equip.SetActive(false);
		}
			
	}
	
    public void use()
    {
        // Cargo is equipped on purchase in buy, so this branch does nothing.
        if (itemtype == itemType.Cargo)
        {
        }
        else if (itemtype == itemType.Suit)
        {
            Shop.Instance.useSuit(id);
        }

        else if (itemtype == itemType.pump)
        {
            Shop.Instance.usePump(id);
        }
        else if (itemtype == itemType.nozzle)
        {
            Shop.Instance.useNozzle(id);
        }
    }




}
