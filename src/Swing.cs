/*
 * Moves the object back and forth along x around its start position while swing is true.
 */
using UnityEngine;

public class Swing : MonoBehaviour 
{
    public bool swing;
    public float speed;
    private Vector3 startPosition;
	
	void Start() 
	{
        startPosition = transform.position;
	}
	
	void Update() 
	{
        if (swing)
        {
            // x stays within 4 units of the start; speed 20 gives a phase rate of one radian per
            // second.
            var newX = startPosition.x + 4 * Mathf.Cos(Time.time * speed/20);
            transform.position = new Vector3(newX, transform.position.y, transform.position.z);
        }
    }

}
