/*
 * Spawns, pools and tracks the birds placed at heights up to the player's current height. Start
 * makes eight inactive copies of each prefab, named after the prefab, and queues them by name.
 * PutChestLoop then rolls dice for each height every two seconds and takes copies from those
 * queues to place empty, money or vibranium birds, which it records in bird_OnField. Birds go back
 * to their queue through returnBird or CatchBirdByHuman, and CatchBirdByHuman also passes the
 * bird's name to every catch listener. Other code asks for the nearest waiting money bird or the
 * waiting birds at one height, and gold-chest listeners learn a vibranium bird's height eight
 * seconds after it is placed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class birdManager : Singleton<birdManager>
{
    public GameObject[] prefab_bird;

    /// <summary>
    /// Holds the callback.callbackInt delegates added by addGoldChestCallback; the typed foreach
    /// casts them back when they are invoked.
    /// </summary>
    private ArrayList goldChestCallback = new ArrayList();
    /// <summary>
    /// Maps a bird name to a Queue of its idle GameObjects; the names come from the prefab names
    /// set in Start.
    /// </summary>
    private Hashtable hash_birds = new Hashtable();
    private List<bird> bird_OnField = new List<bird>();
    private List<callback.callbackStirng> callback_birdCatch = new List<callback.callbackStirng>();
    /// <summary>
    /// Count of vibranium birds on the field; no more are spawned while it is 5 or more, and it
    /// drops when such a bird is returned or caught.
    /// </summary>
    private int curvibBirdnum = 0;
    /// <summary>
    /// Multiplies every money reward in setbird_money; 1 leaves rewards unchanged.
    /// </summary>
    public ulong MultiMoneyAmount = 1;
    public int MultiVibAmount = 1;
    void Start()
    {
        for (int j = 0; j < prefab_bird.Length; j++)
        {
            int numPool = 8;
            GameObject prefab = prefab_bird[j];
            for (int i = 0; i < numPool; i++)
            {
                GameObject newBird = Instantiate(prefab);
                newBird.name = prefab.name;
                // Activating the copy once runs its components' Awake and OnEnable, as Unity does
                // on first activation, before the copy is hidden and set up with init.
                newBird.SetActive(true);
                newBird.SetActive(false);
                newBird.GetComponent<bird>().init();
                // Each of the eight copies of a prefab gets a different setLayerOrder value: 0,
                // 20, and so on up to 140.
                newBird.GetComponent<bird>().setLayerOrder(i * 20);
                Enqueue_bird(newBird);
            }
        }

        // The spawn loop never ends on its own.
        StartCoroutine("PutChestLoop");
    }

    public void addOnBirdCatch(callback.callbackStirng onBirdCatched)
    {
        callback_birdCatch.Add(onBirdCatched);
    }
    public void Enqueue_bird(GameObject bird)
    {
        if (!hash_birds.ContainsKey(bird.name))
        {
            // A queue is made the first time a name is seen, so Enqueue_bird accepts any name.
            hash_birds[bird.name] = new Queue<GameObject>();
        }
        Queue<GameObject> targetQueue = (Queue<GameObject>)hash_birds[bird.name];
        targetQueue.Enqueue(bird);
    }

    public GameObject Dequeue_bird(string key)
    {
        // A missing name or an empty queue returns null, and every setbird method then places
        // nothing.
        if (!hash_birds.ContainsKey(key) || ((Queue<GameObject>)hash_birds[key]).Count == 0)
        {
            return null;
        }
        return ((Queue<GameObject>)hash_birds[key]).Dequeue();
    }

    public void setMultiMoney(ulong val)
    {
        MultiMoneyAmount = val;
    }
    public void setMultiVib(int val)
    {
        MultiVibAmount = val;
    }
    void setbird_money(string id_bird , int height , ulong money)
    {
        GameObject go = Dequeue_bird(id_bird);
        // Once all eight pooled copies of a kind are out, further spawns of that kind are skipped
        // until one comes back.
        if(go ==null)
        {
            return;
        }
       
        bird_OnField.Add(go.GetComponent<bird>());
        go.SetActive(true);
        // Example: a rewardMoney of 1200 with MultiMoneyAmount 3 gives the bird 3600.
        go.GetComponent<bird>().putMe_Money(height, money * MultiMoneyAmount);
    }
    void setbird_vibranium(string id_bird, int height , int vib)
    {
        GameObject go = Dequeue_bird(id_bird);
        if (go == null)
        {
            return;
        }
        bird_OnField.Add(go.GetComponent<bird>());
        go.SetActive(true);
        go.GetComponent<bird>().putMe_Vibranium(height, vib * MultiVibAmount);
        // The count rises here and falls in returnBird and CatchBirdByHuman when isVibraniumBird
        // is true, which holds the cap of 5 checked in PutChestLoop.
        curvibBirdnum++;
    }
    void setbird_empty(string id_bird, int height)
    {
        GameObject go = Dequeue_bird(id_bird);
        if (go == null)
        {
            return;
        }
        bird_OnField.Add(go.GetComponent<bird>());
        go.SetActive(true);
        go.GetComponent<bird>().putMe_empty(height);
    }

    public void returnBird(GameObject go)
    {
        bird b = go.GetComponent<bird>();
        // The bird leaves the field list before it is queued, so the field queries stop seeing it
        // once it is back in the pool.
        bird_OnField.Remove(b);
        go.SetActive(false);
        if (b.isVibraniumBird())
        {
            curvibBirdnum--;
        }
        Enqueue_bird(go);
    }

    public void CatchBirdByHuman(GameObject go)
    {
        bird b = go.GetComponent<bird>();
        bird_OnField.Remove(b);
        go.SetActive(false);
        Enqueue_bird(go);
        if (b.isVibraniumBird())
        {
            curvibBirdnum--;
        }
        // Listeners run after the bird is pooled and get its name, which is the prefab name such
        // as bird1, not an id for the single copy.
        foreach (callback.callbackStirng callback in callback_birdCatch)
        {
            callback(go.name);
        }
    }

    public bird getNearBird_moneyStayOnly(Vector3 position)
    {
        // Distances are compared squared. Any waiting bird within 10 units (squared distance under
        // 100) is returned at once, in list order, even if another is closer; otherwise the
        // nearest waiting bird is kept, or null if none is waiting. Unlike the overload below,
        // this one does not exclude vibranium birds.
        float criteria = 10;
        float bestDistance = 1000000000;
        bird bestBird = null;
        foreach (bird b in bird_OnField)
        {
            if (b.state == bird.birdState.stay)
            {
                float dis = Vector3.SqrMagnitude(b.transform.position - position);
                if (dis < criteria * criteria)
                {
                    return b;
                }
                if (dis < bestDistance)
                {
                    bestBird = b;
                    bestDistance = dis;
                }
            }
        }
        return bestBird;
    }
    public List<bird> getBirdOnHeight__moneyStayOnly(int height)
    {
        // Returns a new list, empty when nothing matches, with only the waiting birds at exactly
        // this height for which isVibraniumBird is false.
        List<bird> resultList = new List<bird>();
        foreach (bird b in bird_OnField)
        {
            if (b.state == bird.birdState.stay && b.height == height && ! b.isVibraniumBird())
            {
                resultList.Add(b);
            }
        }
        return resultList;
    }

    public void addGoldChestCallback(callback.callbackInt callback)
    {
        goldChestCallback.Add(callback);
    }

    public bird getNearBird_moneyStayOnly(Vector3 position , float maxDistance)
    {
        float criteria = 10;
        float bestDistance = 1000000000;
        bird bestBird = null;
        foreach (bird b in bird_OnField)
        {
            if (b.state == bird.birdState.stay && !b.isVibraniumBird())
            {
                float dis = Vector3.SqrMagnitude(b.transform.position - position);
                if (dis < criteria * criteria)
                {
                    return b;
                }
                if (dis < bestDistance)
                {
                    bestBird = b;
                    bestDistance = dis;
                }
            }
        }

        // The early return above comes before this check, so a bird within 10 units is returned
        // even when maxDistance is smaller. Example: with maxDistance 12 the limit is 144, so a
        // nearest bird at distance 11 (121) is returned and one at 13 (169) gives null.
        if(bestDistance > maxDistance*maxDistance)
        {
            return null;
        }
        return bestBird;
    }

    /// <summary>
    /// The height arrives as an object because the coroutine is started by name with one argument;
    /// it is unboxed to int for the check and for each listener.
    /// </summary>
    IEnumerator goldchestAppearCallback(object height)
    {
        // An empty pool places no bird, and then there is no chest to tell of.
        if (!bird_OnField.Exists(b => b.height == (int)height && b.isVibraniumBird())) yield break;
        // Listeners get the height eight seconds after the vibranium bird was placed, even if that
        // bird has left the field by then.
        yield return new WaitForSeconds(8);
        foreach (callback.callbackInt callback in goldChestCallback)
        {
            callback((int)height);
        }
    }

    IEnumerator PutChestLoop()
    {
        // The first pass waits 0.3 seconds; after that, each pass is followed by a 2-second wait.
        yield return new WaitForSeconds(0.3f);
        while (true)
        {
            int playerHeight = Singleton<Tree>.Instance.CurHeight;
            // Heights start at 15 and stop one below CurHeight, so nothing spawns while CurHeight
            // is 16 or lower.
            for (int i = 15; i < playerHeight; i++)
            {
                // Each height gets two fresh rolls per pass: rand1 from 0 to 3599 for empty and
                // money birds, and rand2 from 0 to 12499 for vibranium birds.
                int rand1 = Random.Range(0, 3600);
                int rand2 = Random.Range(0, 12500);

                // An rand1 of 3595 to 3599 places an empty bird0, a chance of 5 in 3600 per height
                // per pass below height 70; money birds need rand1 under 35, so one roll never
                // places both.
                if(rand1 >3594 && i<70)
                {
                    setbird_empty("bird0", i);
                }


                if (i < 30)
                {
                    string id = "bird1";
                    // Each band of heights uses one bird kind. A vibranium bird comes first when
                    // fewer than 5 are out and rand2 is under 35 here (under 20 in higher bands);
                    // otherwise a money bird needs rand1 under 35 (under 15 from height 70 up).
                    // Below height 19 this band places money birds only.
                    if (curvibBirdnum < 5 && i > 18 && rand2 < 35)
                    {
                        setbird_vibranium(id, i, rewardVibranum(i));
                        StartCoroutine("goldchestAppearCallback", i);
                    }
                    else if (rand1 < 35)
                    {
                        setbird_money(id, i, rewardMoney(i));
                    }
                }
                else if (i < 35)
                {
                    string id = "bird2";
                    if (curvibBirdnum < 5 && rand2 < 35)
                    {
                        setbird_vibranium(id, i, rewardVibranum(i));
                        StartCoroutine("goldchestAppearCallback", i);
                    }
                    else if (rand1 < 35)
                    {
                        setbird_money(id, i, rewardMoney(i));
                    }
                }
                else if (i < 40)
                {
                    string id = "bird3";
                    if (curvibBirdnum < 5 && rand2 < 20)
                    {
                        setbird_vibranium(id, i, rewardVibranum(i));
                        StartCoroutine("goldchestAppearCallback", i);
                    }
                    else if (rand1 < 35)
                    {
                        setbird_money(id, i, rewardMoney(i));
                    }
                }
                else if (i < 47)
                {
                    string id = "bird4";
                    if (curvibBirdnum < 5 && rand2 < 20)
                    {
                        setbird_vibranium(id, i, rewardVibranum(i));
                        StartCoroutine("goldchestAppearCallback", i);
                    }
                    else if (rand1 < 35)
                    {
                        setbird_money(id, i, rewardMoney(i));
                    }
                }

                else if (i < 70)
                {
                    string id = "bird5";
                    if (curvibBirdnum < 5 && rand2 < 20)
                    {
                        setbird_vibranium(id, i, rewardVibranum(i));
                        StartCoroutine("goldchestAppearCallback", i);
                    }
                    else if (rand1 < 35)
                    {
                        setbird_money(id, i, rewardMoney(i));
                    }
                }
                else if (i < 95)
                {
                    string id = "bird6";
                    if (curvibBirdnum < 5 && rand2 < 20)
                    {
                        setbird_vibranium(id, i, rewardVibranum(i));
                        StartCoroutine("goldchestAppearCallback", i);
                    }
                    else if (rand1 < 15)
                    {
                        setbird_money(id, i, rewardMoney(i));
                    }
                }
                else if (i < 117)
                {
                    string id = "bird7";
                    if (curvibBirdnum < 5 && rand2 < 20)
                    {
                        setbird_vibranium(id, i, rewardVibranum(i));
                        StartCoroutine("goldchestAppearCallback", i);
                    }
                    else if (rand1 < 15)
                    {
                        setbird_money(id, i, rewardMoney(i));
                    }
                }
                else if (i >= 130)
                {
                    if (i < 150)
                    {
                        string id = "bird8";
                        if (curvibBirdnum < 5 && rand2 < 20)
                        {
                            setbird_vibranium(id, i, rewardVibranum(i));
                            StartCoroutine("goldchestAppearCallback", i);
                        }
                        else if (rand1 < 15)
                        {
                            setbird_money(id, i, rewardMoney(i));
                        }
                    }
                    else if (i < 170)
                    {
                        string id = "bird9";
                        if (curvibBirdnum < 5 && rand2 < 20)
                        {
                            setbird_vibranium(id, i, rewardVibranum(i));
                            StartCoroutine("goldchestAppearCallback", i);
                        }
                        else if (rand1 < 15)
                        {
                            setbird_money(id, i, rewardMoney(i));
                        }
                    }
                    else if (i < 200)
                    {
                        string id = "bird10";
                        if (curvibBirdnum < 5 && rand2 < 20)
                        {
                            setbird_vibranium(id, i, rewardVibranum(i));
                            StartCoroutine("goldchestAppearCallback", i);
                        }
                        else if (rand1 < 15)
                        {
                            setbird_money(id, i, rewardMoney(i));
                        }
                    }
                    else if (i < 230)
                    {
                        string id = "bird11";
                        if (curvibBirdnum < 5 && rand2 < 20)
                        {
                            setbird_vibranium(id, i, rewardVibranum(i));
                            StartCoroutine("goldchestAppearCallback", i);
                        }
                        else if (rand1 < 15)
                        {
                            setbird_money(id, i, rewardMoney(i));
                        }
                    }
                    else if (i < 260)
                    {
                        string id = "bird12";
                        if (curvibBirdnum < 5 && rand2 < 20)
                        {
                            setbird_vibranium(id, i, rewardVibranum(i));
                            StartCoroutine("goldchestAppearCallback", i);
                        }
                        else if (rand1 < 15)
                        {
                            setbird_money(id, i, rewardMoney(i));
                        }
                    }
                    else if (i < 290)
                    {
                        string id = "bird13";
                        if (curvibBirdnum < 5 && rand2 < 20)
                        {
                            setbird_vibranium(id, i, rewardVibranum(i));
                            StartCoroutine("goldchestAppearCallback", i);
                        }
                        else if (rand1 < 15)
                        {
                            setbird_money(id, i, rewardMoney(i));
                        }
                    }
                    else if (i < 340)
                    {
                        string id = "bird14";
                        if (curvibBirdnum < 5 && rand2 < 20)
                        {
                            setbird_vibranium(id, i, rewardVibranum(i));
                            StartCoroutine("goldchestAppearCallback", i);
                        }
                        else if (rand1 < 15)
                        {
                            setbird_money(id, i, rewardMoney(i));
                        }
                    }
                }


                // Yields one frame at heights 100, 200 and 300, which spreads a long pass over
                // several frames.
                if(i%100 ==0)
                {
                    yield return null;
                }
            }
            yield return new WaitForSeconds(2);
        }
    }

    public ulong rewardMoney(int depth)
    {
        // Depths under 10 pay nothing, and so does a roll of 1 among the ints 0 to 19, one money
        // bird in 20.
        if(depth < 10)
        {
            return 0;
        }
        int rand2 = Random.Range(0, 20);
        if (rand2 == 1)
        {
            return 0;
        }
        
        float maxReward = 1000;
        if (depth < 20)
        {
            maxReward=500;
        }
        else if (depth < 30)
        {
            maxReward = 1300;
        }
        else if (depth < 40)
        {
            maxReward = 2000;
        }
        else if (depth < 50)
        {
            maxReward = 4550;
        }
        else if (depth < 60)
        {
            maxReward = 10000;
        }
        else if (depth < 70)
        {
            maxReward = 40000;
        }
        else
        {
            maxReward = 100000 + (depth-69)*120;
        }

        // The reward is a float between maxReward minus 200 and maxReward, cut to ulong. Example:
        // depth 25 gives 1100 to 1300, and depth 100 gives a maxReward of 100000 + 31 × 120 =
        // 103720, so 103520 to 103720.
        float randMin = maxReward  - 200;
        ulong reward = (ulong)Random.Range(randMin , maxReward );
        return reward;
    }
    
    public int rewardVibranum(int depth)
    {
        // Every vibranium bird carries 2 before MultiVibAmount is applied, whatever the depth.
        return 2;
    }
}
