/*
 * Keeps the scene's black holes, restores and reports their remaining hit points as a Hashtable
 * keyed by id, and passes each destruction on to the registered listeners. It also owns a ring of
 * 30 fruit effect objects, made in Start, that EffectFruit reuses in turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class blackhallManager : Singleton<blackhallManager>
{
    public GameObject prefab_blackhallFruit;
    public GameObject[] blackholes;

    private List<GameObject> list_blackhallFruit = new List<GameObject>();
    int index = 0;
    private List<callback.callbackStirng> list_onblackholeDestroyed = new List<callback.callbackStirng>();
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < 30; i++)
        {
            list_blackhallFruit.Add(Instantiate(prefab_blackhallFruit));
        }
    }

    public void addOnBlackholeDestoyed(callback.callbackStirng callback)
    {
        list_onblackholeDestroyed.Add(callback);
    }

    public Hashtable getBlackholeInfoHash()
    {
        Hashtable hash = new Hashtable();
        foreach(GameObject bh in blackholes)
        {
            if (bh != null)
            {
                blackhall hall = bh.GetComponent<blackhall>();
                // Hashtable.Add throws if two black holes share an id; null entries are skipped.
                hash.Add(hall.id, hall.remainHp);
            }
        }
        return hash;
    }
    public void init(Hashtable hash_blackhole)
    {
        foreach(GameObject bh in blackholes)
        {
            blackhall hall = bh.GetComponent<blackhall>();
            if (hash_blackhole.ContainsKey(hall.id))
            {
                // Saved values must be boxed ints for this unboxing; ids with no saved value start
                // at maxHp.
                int hp = (int)hash_blackhole[hall.id];
                hall.init(hp);
            }else
            {
                hall.init(hall.maxHp);
            }
        }
    }
    
    public void callblackholeDestroied(string id)
    {
        foreach(callback.callbackStirng callback in list_onblackholeDestroyed)
        {
            // Listeners are called in the order they were added.
            callback(id);
        }
    }

    public blackhall getBlackhole(string id)
    {
        foreach (GameObject bh in blackholes)
        {
            if (bh.GetComponent<blackhall>().id == id)
            {
                return bh.GetComponent<blackhall>();
            }
        }
        return null;
    }

    public void EffectFruit(string fruitid, Vector3 pos)
    {
        GameObject effectFruit = list_blackhallFruit[index];
        // The index wraps, so the 31st effect reuses the first object.
        index = (index + 1) % list_blackhallFruit.Count;
        effectFruit.GetComponent<blackholefruit>().effect(fruitid, pos);
    }
}
