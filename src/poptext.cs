/*
 * Shows a floating text at a given position with a pop animation and moves it down each frame by
 * cam.absdeltaScreenY. The two-argument pop always uses a fixed yellow; the three-argument one
 * takes the colour.
 */
using UnityEngine;
using UnityEngine.UI;
public class poptext : MonoBehaviour
{ 
    public Text label;
    public Animator ani;
    UIDraggableCamera cam;
    // Start is called before the first frame update
    void Start()
    {
        cam = Singleton<UIDraggableCamera>.Instance;
    }
    public void pop(Vector2 pos, string text)
    {
        label.color = new Color(1,0.9f,0,1);
        transform.position = pos;
        ani.SetTrigger("pop");
        label.text = text;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector3(0, -cam.absdeltaScreenY, 0));
    }
    public void pop(Vector2 pos,string text, Color color)
    {
        transform.position = pos;
        ani.SetTrigger("pop");
        label.text = text;
        label.color = color;
    }
}
