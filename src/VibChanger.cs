/*
 * Converts vibranium into fruit cargo. Awake fills a table that maps each fruit id to a pair: x is
 * the amount of fruit given and y is the vibranium it costs. Change checks that cost and the
 * remaining cargo space against Cargo before it loads the fruit and deducts the vibranium.
 * getChangeStat exposes the same pair to buttons. init and LevelUp show or hide the body by level,
 * and LevelUp also saves through FileManager.
 */
using UnityEngine;
using System.Collections;

public class VibChanger : Singleton<VibChanger> {

    public int level;

    public GameObject body;

    /// <summary>
    /// Keys are fruit ids; values are boxed Vector2 pairs of (fruit amount, vibranium cost), read
    /// back by Change and getChangeStat.
    /// </summary>
    Hashtable hash = new Hashtable();

    public void LevelUp()
    {
        level = 1;
        body.SetActive(true);

        FileManager.Instance.Save();
    }

	void Awake () {
        hash["fruit1"] = new Vector2(10000,50);
        hash["fruit2"] = new Vector2(10000,50);
        hash["fruit3"] = new Vector2(10000,50);
        hash["fruit4"] = new Vector2(10000, 50);
        hash["fruit5"] = new Vector2(8000,50);
        hash["fruit6"] = new Vector2(8000, 50);
        hash["fruit7"] = new Vector2(7000,100);
        hash["fruit8"] = new Vector2(7000, 150);
        hash["fruit9"] = new Vector2(7000,200);
        hash["fruit10"] = new Vector2(3000,250);
        hash["fruit11"] = new Vector2(1500,250);
        hash["fruit12"] = new Vector2(600,250);
        hash["fruit13"] = new Vector2(200,250);
        hash["fruit14"] = new Vector2(30,250);
        hash["fruit15"] = new Vector2(10,250);
        hash["fruit16"] = new Vector2(10,500);
        hash["fruit17"] = new Vector2(1,300);
        hash["fruit18"] = new Vector2(1,500);
        hash["fruit19"] = new Vector2(1,1000);
        hash["fruit20"] = new Vector2(1,1500);
        hash["fruit21"] = new Vector2(1,3000);

	}

    public void init(int level)
    {
        this.level = level;
        if (level == 0)
        {
            body.SetActive(false);
        }
        else
        {
            body.SetActive(true);
        }
    }

    public bool Change(string id)
    {
        // An id that is not in the table gives null here, and the unboxing cast throws.
        ulong number = (ulong)((Vector2)hash[id]).x;
        ulong cost = (ulong)((Vector2)hash[id]).y;

        // Example: "fruit10" costs 250, so with 100 vibranium this returns false before capacity
        // is checked.
        if (Cargo.Instance.Vibranium < cost)
        {
            return false;
        }

        // Example: 95000 already loaded with a capacity of 100000 rejects "fruit1", because 95000
        // + 10000 = 105000 exceeds the capacity.
        if ((ulong)(Cargo.Instance.curTotalLoaded() + ((long)number)) > Cargo.Instance.MaxCapacity )
        {
            return false;
        }

        Cargo.Instance.Load(id, (int)number);
        Cargo.Instance.decreaseVibranium(cost);
        return true;
    }

    public Vector2 getChangeStat(string fruitid)
    {
        return (Vector2)hash[fruitid];
    }
}
