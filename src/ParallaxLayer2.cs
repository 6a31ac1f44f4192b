/*
 * Moves a background layer vertically with the main camera, at parallaxFactor times the camera's
 * movement, but only while the camera is above a threshold fixed at Start from the layer's height
 * and the screen size. Below it the layer snaps back to the local position it started at.
 */
using UnityEngine;

public class ParallaxLayer2 : MonoBehaviour
    // scripts attached to a background layer which moves at a ratio of how fast the camera is moving
{
   
    
    public float parallaxFactor;
    float cameraDetactStartPos;
    Vector3 initpos;

    float beforey;
    void Start()
    {
        cameraDetactStartPos = transform.position.y - Singleton<ScreenManager>.Instance.ScreenSizeToWorldSizeLeftTop().y * 0.7f;
        initpos = transform.localPosition;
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
        if(Camera.main.transform.position.y > cameraDetactStartPos)
        {
            // Clamp so only the part of the move above the threshold counts: if the camera rose 2
            // but is only 0.5 above it, delta becomes 0.5 and, with factor 0.4, the layer rises
            // 0.2.
            if (Camera.main.transform.position.y - cameraDetactStartPos < delta)
            {
                delta = Camera.main.transform.position.y - cameraDetactStartPos;
            }

            delta = -delta;
            Vector3 newPos = transform.localPosition;
            newPos.y -= delta * parallaxFactor;

            transform.localPosition = newPos;
        }
        else
        {
            transform.localPosition = initpos;
        }
    }
}
