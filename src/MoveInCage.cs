/*
 * Moves an object back and forth between two sets of target points held by the Cage singleton,
 * turning it to face the way it travels. Start picks a random side and a random target on that
 * side. Update then slides the object at a constant speed along a fixed normalized direction. Once
 * the object passes the target's x, it picks a point on the other side.
 */
using UnityEngine;

public class MoveInCage : MonoBehaviour {
    bool isRight = true;
    float speed = 0.3f;
    Vector3 aim, dir;
    // Use this for initialization
    void Start () {
        isRight = Random.Range (0, 2) == 1;
        if(isRight)
        {
            aim = Singleton<Cage>.Instance.RightPos[Random.Range(0, Singleton<Cage>.Instance.RightPos.Length)].position;
            this.transform.rotation = Quaternion.Euler(0,0,0);
        }
        else{
            aim = Singleton<Cage>.Instance.leftPos[Random.Range(0, Singleton<Cage>.Instance.leftPos.Length)].position;
            this.transform.rotation = Quaternion.Euler(0,180,0);
        }
        dir = (aim - this.transform.position).normalized;
    }
    
    // Update is called once per frame
    void Update () {

        // Space.World keeps the movement independent of the 180-degree Y rotation used for facing
        // left.
        this.transform.Translate(dir * Time.deltaTime * speed,Space.World);

        if(isRight)
        {
            float dist = aim.x - this.transform.position.x;
            // Only x is compared, so a target counts as reached once the object crosses its x
            // coordinate, whatever gap remains in y or z.
            if(dist < 0)
            {
                isRight = false;
                aim = Singleton<Cage>.Instance.leftPos[Random.Range(0, Singleton<Cage>.Instance.leftPos.Length)].position;
                dir = (aim - this.transform.position).normalized;
                this.transform.rotation = Quaternion.Euler(0,180,0);

            }
            
        }
        else{
            float dist = aim.x - this.transform.position.x;
            if(dist > 0)
            {
                isRight = true;
                aim = Singleton<Cage>.Instance.RightPos[Random.Range(0, Singleton<Cage>.Instance.RightPos.Length)].position;
                dir = (aim - this.transform.position).normalized;
                this.transform.rotation = Quaternion.Euler(0,0,0);
            }

        }
        
    }
}
