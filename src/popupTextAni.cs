/*
 * Pops a text mesh by setting it to yellow at a larger scale, then tweening it to a smaller scale
 * in 0.3 seconds and fading its alpha to zero over 2 seconds; pressing A runs this with fixed
 * text.
 */
using UnityEngine;

public class popupTextAni : MonoBehaviour
{
    public TextMesh text;
    void pop(string str)
    {
        iTween.ColorTo(gameObject, new Color(0.97f, 0.92f, 0, 1), 0.01f);
        text.text = str;
        transform.localScale = new Vector3(0.08015532f, 0.08015532f, 0.07015532f);
        iTween.ScaleTo(gameObject, new Vector3(0.0327027f, 0.0327027f, 0.0327027f), 0.3f);
        iTween.ColorTo(gameObject, new Color(0.97f, 0.92f, 0, 0), 2.0f);

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            pop("12312");
        }

    }
}
