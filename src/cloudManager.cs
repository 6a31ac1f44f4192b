/*
 * Pools 100 clouds and keeps scattering them up the tree. PutCloudLoop waits 1 s, then repeatedly
 * walks heights from 16 up to the tree's height (clamped to 12..85), one height per frame, and may
 * place a pooled cloud at each with the current rain power. cloud_OnField lists placed clouds
 * until returnCloud hides them and puts them back in the queue. Part-time mode raises the
 * placement chance and shortens the pauses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cloudManager : Singleton<cloudManager>
{
    public GameObject prefab_cloud;

    Queue<GameObject> clouds = new Queue<GameObject>();
    public List<cloud> cloud_OnField = new List<cloud>();
    bool isPartitime = false;

    float multipower = 1;

    void Start()
    {
        for (int i = 0; i < 100; i++)
        {
            GameObject go = Instantiate(prefab_cloud);
            // Activating once before deactivating lets Unity run the cloud's enable-time callbacks
            // before init and pooling.
            go.SetActive(true);
            go.SetActive(false);
            go.GetComponent<cloud>().init();
            clouds.Enqueue(go);

            // Each pooled cloud gets its own sorting step of 20, from 0 to 1980.
            go.GetComponent<cloud>().setLayerOrder(i * 20);
        }
        StartCoroutine("PutCloudLoop");
    }

    public void setMultiPower(float val)
    {
        multipower = val;
    }

    public void returnCloud(GameObject go)
    {
        go.SetActive(false);
        clouds.Enqueue(go);
        cloud_OnField.Remove(go.GetComponent<cloud>());
    }

    public void StartPartitime()
    {
        isPartitime = true;
    }

    public void StopPartitime()
    {
        isPartitime = false;
    }

    public float getPower()
    {
        int curheight = Singleton<Tree>.Instance.CurHeight;
        float powerHeight = 1;

        // For example, height 27 gives 5.5; with multipower 2 the result is 11.
        if (curheight < 25)
            powerHeight = 2.5f;
        else if (curheight < 30)
            powerHeight = 5.5f;
        else if (curheight < 35)
            powerHeight = 7f;
        else if (curheight < 40)
            powerHeight = 10f;
        else
            powerHeight = (int)(Singleton<Tree>.Instance.MaxHP * 0.00005);
        return powerHeight * multipower;
    }

    IEnumerator PutCloudLoop()
    {
        yield return new WaitForSeconds(1f);
        while (true)
        {
            int dep = Singleton<Tree>.Instance.CurHeight;
            // Heights 10 to 15 pass this check, but after clamping dep is below 16, so no cloud is
            // placed.
            if (dep >= 10 && clouds.Count != 0)
            {
                dep = Mathf.Clamp(dep, 12, 85);
                float rainpower = getPower();

                for (int i = 16; i < dep; i++)
                {
                    if (clouds.Count != 0)
                    {
                        int ran = Random.Range(0, 100);
                        // In part-time mode half the heights get a cloud and then skip 0 or 1
                        // extra heights; otherwise 15% do, and they skip 5 to 12, because the
                        // integer Range excludes its maximum.
                        if (isPartitime && ran < 50)
                        {
                            GameObject go = clouds.Dequeue();
                            go.SetActive(true);
                            go.GetComponent<cloud>().putMe(i, rainpower);
                            cloud_OnField.Add(go.GetComponent<cloud>());
                            i += Random.Range(0, 2);
                        }
                        else if (ran < 15)
                        {
                            GameObject go = clouds.Dequeue();
                            go.SetActive(true);
                            go.GetComponent<cloud>().putMe(i, rainpower);
                            cloud_OnField.Add(go.GetComponent<cloud>());
                            i += Random.Range(5, 13);
                        }
                    }
                    // Yielding each iteration spreads one sweep over several frames.
                    yield return null;
                }
            }
            if (isPartitime)
            {
                yield return new WaitForSeconds(Random.Range(0f, 1f));
            }
            else
            {
                // The integer overload waits a whole 2 or 3 seconds.
                yield return new WaitForSeconds(Random.Range(2, 4));
            }
        }
    }
}
