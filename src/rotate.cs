/*
 * Spins the object every frame by amount degrees per second on its local axes, optionally after a
 * random delay of up to 2.4 seconds.
 */
using UnityEngine;
using System.Collections;



public class rotate : MonoBehaviour
{
    public Vector3 amount;
    public bool israndomStart;


	void Start ()
	{
		StartCoroutine("rot");
	}

    IEnumerator rot()
    {
        if (israndomStart)
        {
            yield return new WaitForSeconds(Random.Range(0f, 2.4f));
        }
        while (true)
        {
            transform.Rotate(Time.deltaTime * amount);
            yield return null;
        }
    }


}
