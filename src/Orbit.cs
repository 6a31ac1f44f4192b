/*
 * Spins this object about its local up axis every frame, which carries its first child around a
 * circle whose radius is the child's local x, held at distance.
 */
using UnityEngine;

public class Orbit : MonoBehaviour
{
    public float distance;
    public float angle;
    public float speed;
    Transform childObject;

    void Awake()
    {
        childObject = transform.GetChild(0);
    }

    void Start()
    {
        // The tilt about local z is applied once, so the spin plane stays tilted by angle degrees.
        transform.localRotation = Quaternion.Euler(Vector3.forward * angle);
    }

    void Update()
    {
        transform.Rotate(Vector3.up * speed * Time.deltaTime, Space.Self);
        if (childObject.localPosition.x != distance) { childObject.localPosition = new Vector3(distance, childObject.localPosition.y, childObject.localPosition.z); }
        // Resetting world rotation each frame cancels the parent's spin, so the child keeps a
        // fixed orientation while it circles.
        childObject.rotation = Quaternion.identity;
    }


}
