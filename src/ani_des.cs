/*
 * Once the object falls below world y −2.6, it emits one particle from the assigned system and
 * destroys itself.
 */
using UnityEngine;

public class ani_des : MonoBehaviour
{
    public ParticleSystem particle;
	void Start ()
    {
	
	}
	
	void Update ()
    {
        if(transform.position.y < -2.6f)
        {
            particle.Emit(1);
            Destroy(gameObject);
        }
	}
}
