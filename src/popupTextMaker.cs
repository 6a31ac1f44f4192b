/*
 * Pre-creates two pools of 50 popup objects and hands them out in rotation instead of
 * instantiating one per popup. Text popups more than 30 world units above or below the camera are
 * skipped; finger popups are not checked.
 */
using System.Collections.Generic;
using UnityEngine;

public class popupTextMaker : Singleton<popupTextMaker>
{
    public GameObject prefab;
    public GameObject prefab_finger;
    List<popuptext> queue = new List<popuptext>();
    List<popupFinger> queue2 = new List<popupFinger>();
    int index;
    int index_finger;
    void Start()
    {
        for(int i = 0; i < 50; i++)
        {
            GameObject obj = Instantiate(prefab);
            queue.Add(obj.GetComponent<popuptext>());
        }
        for (int i = 0; i < 50; i++)
        {
            GameObject obj = Instantiate(prefab_finger);
            queue2.Add(obj.GetComponent<popupFinger>());
        }
    }
    bool checkInScreen(Vector3 pos)
    {
        float delta = Mathf.Abs(pos.y - Camera.main.transform.position.y);
        if (delta > 30)
        {
            return false;
        }
        return true;
    }
    public void popupFinger()
    {
        popupFinger t = queue2[index_finger++];

        t.pop();
        // The index moves past the used slot and then wraps, so after slot 49 the next call reuses
        // slot 0 and the oldest popup is restarted.
        index_finger = index_finger % queue2.Count;
    }
    public void popupText1(Vector3 pos, string str, Color color)
    {
        if (!checkInScreen(pos))
            return;

        popuptext t = queue[index++];

        t.pop1(pos,str,color);
        index = index % queue.Count;
    }

    public void popupText2(Vector3 pos, string str, Color color)
    {
        if (!checkInScreen(pos))
            return;

        // popupText1 and popupText2 share one pool and one index, differing only in which pop
        // method they call.
        popuptext t = queue[index++];

        t.pop2(pos, str, color);
        index = index % queue.Count;
    }
    
}
