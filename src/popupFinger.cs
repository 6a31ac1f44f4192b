/*
 * Pops a multiplier label such as x3 above the pointer: the mouse position is turned into a world
 * point, lifted 0.7 units, shifted by up to 0.1 sideways at random, and the object keeps its own
 * z.
 */
using UnityEngine;
using UnityEngine.UI;
public class popupFinger : MonoBehaviour
{ 
    public Animator ani;
    public TextMesh text;
    Camera cam;
    finger fin;
    Vector3 offset ;
    // Start is called before the first frame update
    void Start()
    {
        cam = Camera.main;
        fin = Singleton<finger>.Instance;
        offset = new Vector3(0,0.7f,0);
    }
    public void pop()
    {
        float x = UnityEngine.Random.Range(-0.1f,0.1f);

        Vector3 pos = cam.ScreenToWorldPoint(Input.mousePosition) + offset;
        transform.position = new Vector3(pos.x + x, pos.y, transform.position.z);
        text.text = "x" + fin.getFingerPower() + string.Empty;
        ani.SetTrigger("pop");
    }
}
