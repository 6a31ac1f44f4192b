/*
 * Sell row for one fruit. Start reads the fruit's exchange rate, sets the image and name,
 * subscribes OnstateChanged to Cargo changes, and runs it once. The row then shows the amount
 * loaded, its money value, and the license multiplier when a license is held.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ui_prefabFruitPanel : MonoBehaviour {
    public string id;
    public Image img;
    public Text label_name;
    public Text label_amount;
    public Text label_money;
    public Text label_multi;

    float exchangeRate = 1;

    // Use this for initialization
    void Start () {
        Hashtable record = DataBase.Instance.getRecord(id);

        exchangeRate = float.Parse(string.Empty+record["exchangeRate"]);

        img.sprite = DataBase.Instance.getSprite(id);
        label_name.text = Lang.Instance.getString(id);

        Cargo.Instance.addcallbackOnStateChange(OnstateChanged);

        OnstateChanged();
    }

    void OnstateChanged()
    {
        int amount = Cargo.Instance.curLoaded(id);
        label_amount.text = "" + amount;
        // The value is truncated. Example: 37 × 1.5 = 55.5 shows as "55".
        label_money.text = intToMoneyStr((ulong)(amount * exchangeRate));

        // The multiplier label is shown only when a license level is above zero.
        if (license.Instance.Level > 0 )
        {
            label_multi.text = "x " + license.Instance.getRate();
        }
        else
        {
            label_multi.text = string.Empty;
        }
        
    }

    public void Sell()
    {
        Cargo.Instance.Sell(id);
    }

    string intToMoneyStr(ulong val)
    {
        return string.Format("{0:#,##0}",val);
    }
}
