/*
 * On click, plays the configured sound id after the configured delay.
 */
using UnityEngine;

public class clickAndSound : MonoBehaviour {
	public string soundid;
	public float delay;
	void OnClick() {
		Singleton<SoundManager>.Instance.playSound(this.soundid,this.delay);
	}
}
