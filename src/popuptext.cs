/*
 * Shows a floating text label: pop1 and pop2 each move the object to the given x and y while
 * keeping its own z, set the text and colour, then fire the matching Animator trigger.
 */
using UnityEngine;

public class popuptext : MonoBehaviour
{
    public Animator ani;
    public TextMesh text;
    public MeshRenderer rend;

    
    public void pop1(Vector3 pos, string str,Color color )
    {
        transform.position = new Vector3(pos.x, pos.y, transform.position.z);
        text.text = str;
        text.color = color;
        ani.SetTrigger("pop1");
    }
    public void pop2(Vector3 pos, string str, Color color)
    {
        transform.position = new Vector3(pos.x, pos.y, transform.position.z);
        text.text = str;
        text.color = color;
        ani.SetTrigger("pop2");
    }


}
