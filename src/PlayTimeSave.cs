using UnityEngine;

public class PlayTimeSave : Singleton<PlayTimeSave>
{
    public float playtime;

    public void init(float time)
    {
        playtime = time;
    }
    // Update is called once per frame
    void Update()
    {
        playtime += Time.deltaTime;
    }
}
