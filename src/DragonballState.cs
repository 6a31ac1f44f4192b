/*
 * Tracks seven dragonballs in a Hashtable keyed by name, each holding none, me or dende. init
 * adopts a saved table or builds a fresh all-none one. Every init and every dragonballStateChange
 * call runs each registered listener, so subscribers redraw from the current table.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DragonballState : Singleton<DragonballState>
{
    public enum DRAGONBALLSTATE
    {
        none,
        me,
        dende
    }

    public Hashtable dragonballStates;

    List<callback.callbackVoid> onDragonballStateChange = new List<callback.callbackVoid>();

    public void init(Hashtable DragonballStates)
    {
        // With no saved data, the seven keys dragonball1 to dragonball7 are created as none.
        if (DragonballStates == null)
        {
            DragonballStates = new Hashtable();
            DragonballStates["dragonball1"] = DRAGONBALLSTATE.none;
            DragonballStates["dragonball2"] = DRAGONBALLSTATE.none;
            DragonballStates["dragonball3"] = DRAGONBALLSTATE.none;
            DragonballStates["dragonball4"] = DRAGONBALLSTATE.none;
            DragonballStates["dragonball5"] = DRAGONBALLSTATE.none;
            DragonballStates["dragonball6"] = DRAGONBALLSTATE.none;
            DragonballStates["dragonball7"] = DRAGONBALLSTATE.none;
        }
        dragonballStates = DragonballStates;

        // Listeners run on init too, so anything subscribed earlier refreshes after a load.
        foreach (callback.callbackVoid meth in onDragonballStateChange)
        {
            meth();
        }
    }

    public int getDendesDragonballAmount()
    {
        int amount = 0;
        // Counts balls held by the player or by dende; for example, two me and one dende give 3.
        // init must run first, because the table is null until then.
        foreach (string key in dragonballStates.Keys)
        {
            if ((DRAGONBALLSTATE)dragonballStates[key] == DRAGONBALLSTATE.me || (DRAGONBALLSTATE)dragonballStates[key] == DRAGONBALLSTATE.dende)
            {
                amount++;
            }
        }
        return amount;
    }

    public void addOnDragonballStateChange(callback.callbackVoid callback)
    {
        onDragonballStateChange.Add(callback);
    }

    public void dragonballStateChange(string name,DRAGONBALLSTATE state)
    {
        // An unknown name is added as a new key rather than rejected.
        dragonballStates[name] = state;

        foreach (callback.callbackVoid meth in onDragonballStateChange)
        {
            meth();
        }
    }

    public DRAGONBALLSTATE getDragonballState(string name)
    {
        // A missing key yields null from the Hashtable, and unboxing null to the enum throws.
        return (DRAGONBALLSTATE)dragonballStates[name];
    }
}
