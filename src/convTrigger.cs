using UnityEngine;

/// <summary>
/// Has no behaviour of its own. Both Unity callbacks are empty.
/// </summary>
public class convTrigger : MonoBehaviour {

    

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
        
    }
}
