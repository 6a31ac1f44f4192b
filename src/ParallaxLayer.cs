using UnityEngine;

public class ParallaxLayer : MonoBehaviour
    // scripts attached to a background layer which moves at a ratio of how fast the camera is moving
{
   
        public double parallaxFactor;
    float beforey;
    void Start()
    {
        beforey = Camera.main.transform.localPosition.y;
    }

    // Update is called once per frame
    void Update()
    {
        float delta = Camera.main.transform.localPosition.y - beforey;
        beforey = Camera.main.transform.localPosition.y;

        Move(delta);
    }

  
    public void Move(float delta)
    {
        delta = -delta;
        Vector3 newPos = transform.localPosition;
        newPos.y -= (float)(delta * parallaxFactor);

        transform.localPosition = newPos;
    }
}
