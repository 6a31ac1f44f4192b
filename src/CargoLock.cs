using UnityEngine;

public class CargoLock : MonoBehaviour
{
    public GameObject obj;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // obj shows only up to the next cargo. With cargo3 in use, cargo4 shows and cargo5 hides.
        if(getCargoNumber(Singleton<ItemShop.Shop>.Instance.getCurUseCargo())+1 < getCargoNumber(gameObject.GetComponent<ui_itemUnit>().id))
        {
            obj.gameObject.SetActive(false);
        }
        else
        {
            obj.gameObject.SetActive(true);
        }
    }

    int getCargoNumber(string id)
    {
        var str = id.Replace("cargo", string.Empty);

        // Ids must be "cargo" followed by digits, or int.Parse throws.
        return int.Parse(str);
    }
}
