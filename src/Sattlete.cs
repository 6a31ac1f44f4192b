using UnityEngine;
using UnityEngine.UI;

public class Sattlete : MonoBehaviour {

	public Text curCloudPower;
	// Update is called once per frame
	void Update () {
		curCloudPower.text = cloudManager.Instance.getPower()+"";
	}
}
