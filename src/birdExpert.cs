/*
 * Tracks which bird kinds the player has caught and turned in, and when the expert character
 * appears. Catches reported by birdManager move a kind from None to Me, and getReward pays a fixed
 * amount per kind and moves it to BirdExpert, which shows its display object from birds; each
 * change is saved through FileManager. The state goes from before to appear when the conversation
 * started by birdExpert_Appear ends, and only then are catches recorded; listeners added with
 * AddOnStateChanged hear of that change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class birdExpert : Singleton<birdExpert>
{
    public enum birdExpertState
    {
        before = 0,
        appear = 1 ,
    }

    public conversation conv;
    public GameObject zoo; 
    public GameObject expert; 
    public birdExpertState curEventState;
    public GameObject[] birds;
    public Hashtable hash_birdStates;
    public Transform expertposition;
    public GameObject eventBird;
    private List<callback.callbackVoid> list_OnStateChanged = new List<callback.callbackVoid > ();

    public void AddOnStateChanged(callback.callbackVoid callback)
    {
        list_OnStateChanged.Add(callback);
    }

    void Callcallback()
    {
        foreach (callback.callbackVoid callback in list_OnStateChanged)
        {
            callback();
        }
    }

    private void Awake()
    {
        // The subscription starts before any state is restored, so catches reach OnBirdCatched
        // from the start, but they are ignored until curEventState is appear.
        Singleton<birdManager>.Instance.addOnBirdCatch(OnBirdCatched);
        foreach (GameObject bird in birds)
        {
            bird.SetActive(false);
        }
    }

    public void getReward(string id)
    {
        // Pays the kind's amount and marks it BirdExpert, whatever its current state is.
        ulong amount = getBirdRewardAmount(id);
        Singleton<Cargo>.Instance.increaseMoney(amount);
        setBirdState(id, birdState.BIRDSTATE.BirdExpert);
    }

    public ulong getBirdRewardAmount(string id)
    {
        if (id == "bird1")
        {
            return 3000;
        }
        if (id == "bird2")
        {
            return 500000;
        }
        if (id == "bird3")
        {
            return 1000000;
        }
        if (id == "bird4")
        {
            return 5000000;
        }
        if (id == "bird5")
        {
            return 10000000;
        }
        if (id == "bird6")
        {
            return 30000000;
        }
        if (id == "bird7")
        {
            return 50000000;
        }
        if (id == "bird8")
        {
            return 100000000;
        }
        if (id == "bird9")
        {
            return 300000000;
        }
        if (id == "bird10")
        {
            return 500000000;
        }
        if (id == "bird11")
        {
            return 300000000;
        }
        if (id == "bird12")
        {
            return 500000000;
        }
        if (id == "bird13")
        {
            return 600000000;
        }
        if (id == "bird14")
        {
            return 1000000000;
        }
        // Any id not listed, including bird0 and ids above bird14, gets this default.
        return 6000000;
    }
    public void init(Hashtable birdStates , birdExpertState state)
    {
        curEventState = state;
        // The caller's table is kept by reference, so later setBirdState writes go into the same
        // Hashtable the caller holds.
        hash_birdStates = birdStates;
        if(birdStates == null)
        {
            // With no saved table, keys bird0 to bird99 are all set to None.
            hash_birdStates = new Hashtable();
            for (int i = 0; i < 100; i++)
            {
                hash_birdStates["bird" + i] = birdState.BIRDSTATE.None;
            }
        }
        else
        {
            foreach(string k in hash_birdStates.Keys)
            {
                if((birdState.BIRDSTATE)hash_birdStates[k]== birdState.BIRDSTATE.BirdExpert)
                {
                    findPrefab(k).SetActive(true);
                }
            }
            zoo.SetActive(true);
        }

        // This choice runs last, so in the before state the zoo is hidden even when the
        // saved-table branch has just shown it.
        if(state == birdExpertState.before)
        {
            expert.SetActive(false);
            zoo.SetActive(false);
            eventBird.SetActive(true);
        }
        else
        {
            expert.SetActive(true);
            zoo.SetActive(true);
            eventBird.SetActive(false);
            // Restoring the appear state places the expert at once, while birdExpert_Appear tweens
            // it there over 1.5 seconds.
            expert.transform.position = expertposition.position;
        }
    }

    public void birdExpert_Appear()
    {
        zoo.SetActive(true);
        expert.SetActive(true);
        iTween.MoveTo(expert, expertposition.position, 1.5f);
        conv.gameObject.SetActive(true);
        conv.addOnConvEnded(OnMeetConvEnd);
        Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth(-0.3f, 1f);
        Singleton<UIDraggableCamera>.Instance.fixcam();
    }

    void OnMeetConvEnd()
    {
        curEventState = birdExpertState.appear;
        Singleton<UIDraggableCamera>.Instance.unfixcam();
        // The conversation object is destroyed, not hidden, after its one use.
        Destroy(conv.gameObject);
        Callcallback();
    }

    void OnBirdCatched(string id)
    {
        // A kind is announced and marked Me only on its first catch after the expert appears;
        // later catches of the same kind, and any catch before, change nothing. The id is the
        // caught object's name, which birdManager sets to its prefab name, such as bird1.
        if (curEventState == birdExpertState.appear && getBirdState(id) == birdState.BIRDSTATE.None)
        {
            Singleton<Notice>.Instance.Msg_Yellow(Singleton<Lang>.Instance.getString("newBird"), 4);
            setBirdState(id, birdState.BIRDSTATE.Me);
        }
    }

    public birdState.BIRDSTATE getBirdState(string bird_id)
    {
        if (hash_birdStates.ContainsKey(bird_id))
        {
            return (birdState.BIRDSTATE)hash_birdStates[bird_id];
        }
        // Unknown ids read as None instead of failing.
        return birdState.BIRDSTATE.None;
    }

    void setBirdState(string bird_id , birdState.BIRDSTATE state)
    {
        hash_birdStates[bird_id] = state;
        if(state == birdState.BIRDSTATE.BirdExpert)
        {
            GameObject prefab = findPrefab(bird_id);
            prefab.SetActive(true);
        }
        // Every state change is saved at once.
        Singleton<FileManager>.Instance.Save();
    }

    GameObject findPrefab(string id)
    {
        foreach (GameObject bird in birds)
        {
            if (bird.name == id)
            {
                return bird;
            }
        }
        return null;
    }
}
