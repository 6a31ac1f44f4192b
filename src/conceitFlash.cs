/*
 * Plays a "Thankyou" trigger on ani. StartFlash runs an endless coroutine that fires "flash" on
 * each flashAni in turn, 0.42 to 0.5 s apart; StopFlash stops that coroutine by its name.
 */
using UnityEngine;
using System.Collections;

public class conceitFlash : MonoBehaviour {

    public Animator ani;
    public Animator[] flashAni;

	// Use this for initialization
	void Start () {
	    
	}

    public void thank()
    {
        ani.SetTrigger("Thankyou");
    }

    public void StartFlash()
    {
        StartCoroutine("flash");
    }

    public void StopFlash()
    {
        StartCoroutine("stopFlash");
    }

    IEnumerator stopFlash()
    {
        StopCoroutine("flash");
        yield return null;
    }

    IEnumerator flash()
    {
        while (true)
        {
            // This loop variable hides the ani field; it is the array element.
            foreach (Animator ani in flashAni)
            {
                ani.SetTrigger("flash");
                yield return new WaitForSeconds(Random.Range(0.42f, 0.5f));
            }
        }
    }
}
