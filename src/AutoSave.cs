/*
 * After a 10-second delay, starts a loop that saves through FileManager and shows a notice
 * whenever the tree is taller than 3.
 */
using UnityEngine;
using System.Collections;

public class AutoSave : MonoBehaviour
{
	void Start ()
    {
        StartCoroutine("autosave");
	}
	
	IEnumerator autosave()
    {
        yield return new WaitForSeconds(10);

        while (true)
        {

            if (Singleton<Tree>.Instance.CurHeight > 3)
            {
                Singleton<FileManager>.Instance.Save();
                Singleton<Notice>.Instance.Msg_Black(Singleton<Lang>.Instance.getString("autosave"));
                // After a save the loop still falls through to the 30-second wait below, so saves
                // are 330 seconds apart; while the tree is 3 or lower it only polls every 30
                // seconds.
                yield return new WaitForSeconds(300);
            }

            yield return new WaitForSeconds(30);
        }
    }
}
