/*
 * Forwards the toggle value to both mute methods; for SoundManager, false mutes and true restores.
 */
using UnityEngine;
using UnityEngine.UI;

public class soundonoff : MonoBehaviour {


	public Toggle toggle;
	

	public void SetSound(bool val)
	{
		Singleton<SoundManager>.Instance.mute(val);
		AudioCenter.mute(val);
	}
}
