/*
 * Shows the tree's HP slider for 1.2 seconds after each HP drop and keeps the HP number and height
 * label updated every frame. It also moves the slider vertically according to the camera height.
 */
using UnityEngine;
using UnityEngine.UI;
public class ui_TreeHit : Singleton<ui_TreeHit>
{

    public Text text;
    public Text km;

    public Slider slider;
    const float invisivleTime = 1.2f;

    float time_invisible;



    // Use this for initialization
    void Start()
    {
        slider.gameObject.SetActive(false);
    }

    double beforehp = 0; 

    // Update is called once per frame
    void Update()
    {

        time_invisible -= Time.deltaTime;
        if (time_invisible <= 0)
        {
            slider.gameObject.SetActive(false);
        }
        else
        {
            slider.gameObject.SetActive(true);
        }

        float ratio = (float)(Tree.Instance.CurHP / Tree.Instance.MaxHP);

        // Any HP decrease since the previous frame restarts the visible period.
        if (beforehp > Tree.Instance.CurHP) {

            time_invisible = invisivleTime;
        }
        beforehp = Tree.Instance.CurHP;


            slider.value = ratio;
            text.text = (ulong)Tree.Instance.CurHP + string.Empty;


        // The camera height plus one is clamped between tree heights 1 and 7, converted to world
        // y.
        float minHeight = TreeVisibleManager.Instance.height2y(1) + 1;
        float maxHeight = TreeVisibleManager.Instance.height2y(7) + 1;

        float curHeight = Mathf.Clamp(Camera.main.transform.position.y+1, minHeight, maxHeight);

        float highHeight = Screen.height * 0.25f;
        float lowHeight = Screen.height * 0.05f;


        // The slider sits at 5% of the screen height when the camera is at the top and rises
        // toward 25% as the camera goes lower. Example: with max 10 and cur 5, t is 0.4, which
        // puts the slider at 0.13 of the screen height.
        slider.transform.position = new Vector3(slider.transform.position.x, Mathf.Lerp(lowHeight,highHeight,0.8f*(maxHeight-curHeight)/maxHeight), slider.transform.position.z);
        km.text = Tree.Instance.CurHeight+"Km";
    }

    public void showHP()
    {
        time_invisible = invisivleTime;
    }
}
