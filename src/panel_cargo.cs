/*
 * Shows the cargo in use: its sprite and maximum capacity, and every frame the amount currently
 * loaded. It registers with the item shop in Awake, so a change of cargo refreshes the sprite and
 * reads maxCapacity from the database record. At Start the capacity comes from Cargo's MaxCapacity
 * instead. The craft sub-panel toggles on request and is hidden each time this panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class panel_cargo : Singleton<panel_cargo> {
	public Text label_curLoaded;
	public Text label_maxCapacity;
	public Image img_cargo;
    public GameObject craftCargo;
    void Awake()
    {
        Singleton<ItemShop.Shop>.Instance.addOnStateChange(OnItemStateChange);
    }
	// Use this for initialization
	void Start () {
		InitUI();
	}
	
    public void OnItemStateChange()
    {
        img_cargo.sprite = Singleton<DataBase>.Instance.getSprite(Singleton<ItemShop.Shop>.Instance.getCurUseCargo());
        label_maxCapacity.text = "" + Singleton<DataBase>.Instance.getRecord(Singleton<ItemShop.Shop>.Instance.getCurUseCargo())["maxCapacity"];
    }

	void InitUI()
	{
        img_cargo.sprite = Singleton<DataBase>.Instance.getSprite(Singleton<ItemShop.Shop>.Instance.getCurUseCargo());
        label_maxCapacity.text = Singleton<Cargo>.Instance.MaxCapacity + string.Empty;
	}
    public void openCraftCargo()
    {
        if(craftCargo.activeSelf)
        {
            craftCargo.SetActive(false);
        } else {
            craftCargo.SetActive(true);
        }
    }
    void OnEnable()
    {
        craftCargo.SetActive(false);
    }
	void Update () {
		label_curLoaded.text = Singleton<Cargo>.Instance.curTotalLoaded() + string.Empty;
        
	}
}
