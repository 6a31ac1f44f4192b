/*
 * Disables the Animator at Start and re-enables it after a random whole number of seconds from 0
 * to 9, so copies of the same animation run out of step.
 */
using UnityEngine;

public class animationRandomStart : MonoBehaviour
{
	void Start ()
    {
        GetComponent<Animator>().enabled = false;
        Invoke("anienable", Random.Range(0, 10));
	}
	void anienable()
    {
        GetComponent<Animator>().enabled = true;
    }
}
