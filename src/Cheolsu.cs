/*
 * Displays the character body for the suit in use and applies its damage to the tree every frame.
 * On each shop state change, if the suit in use differs from curid, it replaces all children of
 * position with the prefab whose name matches, and reads power from the database. While the suit
 * is not "suit1", Update damages the Tree by power per second and shows a green damage popup at
 * most once per second of play time.
 */
using System;
using UnityEngine;
using ItemShop;

public class Cheolsu : Singleton<Cheolsu> {
	public float power;
    
    public string curid = "none";
    public GameObject[] prefabs;
    public Transform position;
    public GameObject curBody;

	float lastHitTextTime;

    void Awake() {
        Singleton<ItemShop.Shop>.Instance.addOnStateChange(this.OnItemStateChange);
    }
    void OnItemStateChange() {
        if (this.curid == Singleton<ItemShop.Shop>.Instance.getCurUseSuit()) {
            return;
        }
        this.curid = Singleton<ItemShop.Shop>.Instance.getCurUseSuit();
        GameObject obj = this.findObjcet(this.curid);
        // Clears any earlier body so that only the new suit stays under position.
        foreach (Transform each in this.position) {
            Destroy(each.gameObject);
        }
        this.curBody = Instantiate(obj, this.position);
        this.curBody.name = this.curid;
        this.curBody.transform.parent = position;
        this.curBody.transform.localPosition = Vector3.zero;
        // Power comes from the suit's database record, so every suit id needs a parsable "power"
        // field.
        this.power = float.Parse("" + Singleton<DataBase>.Instance.getRecord(this.curid)["power"]);
    }
    void Update() {
        if(this.curid != "suit1") {
            Singleton<Tree>.Instance.hitted(this.power * Time.deltaTime);

			if(lastHitTextTime + 1 < Singleton<PlayTimeSave>.Instance.playtime) {
				string powerStr = string.Empty;
				// Values under 1 are shown with one decimal (0.5 as "0.5"), and larger values are
				// truncated (2.7 as "2").
				if (power < 1) {
					powerStr = power.ToString("N1");
				} else {
					powerStr = "" + (int)power;
				}
				Singleton<popupTextMaker>.Instance.popupText2(this.curBody.GetComponent<hitposition>().position.position, powerStr, Color.green);
				this.lastHitTextTime = Singleton<PlayTimeSave>.Instance.playtime;
			}
        }
    }
    /// <summary>
    /// Returns null when no prefab name matches the id.
    /// </summary>
    GameObject findObjcet(string id) {
        foreach (GameObject each in this.prefabs) {
            if (each.name.Equals(id)) {
                return each;
            }
        }
        return null;
    }
}
