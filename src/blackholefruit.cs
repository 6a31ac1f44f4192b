/*
 * Plays a one-shot fruit animation at a position, with the fruit's sprite and a random z rotation
 * from 270 to 399 degrees.
 */
using UnityEngine;

public class blackholefruit : MonoBehaviour
{
    public Animator ani;
    public SpriteRenderer sprite;
    public void effect(string fruitid , Vector3 pos)
    {
        transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 270+Random.Range(0,130)));
        sprite.sprite = Singleton<DataBase>.Instance.getSprite(fruitid);
        transform.position = pos;
        ani.SetTrigger("effect");
    }
}
