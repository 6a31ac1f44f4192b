/*
 * Plays effects through this object's AudioSource and music through backgroundMusic, with both
 * looked up by clip name in clips. Music switches between "dream" and "earth" when the main
 * camera's UIDraggableCamera reports a zone change. Each frame, unless muted, the music volume
 * follows the camera's distance from DreamPosy.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : Singleton<SoundManager> {

	public AudioClip[] clips;
	private AudioSource source;
	public AudioSource backgroundMusic;
	public UIDraggableCamera cam;

	public bool ismute = false;

	private float musicVolume;
	private float soundVolume;

	// Use this for initialization
	void Start () {
		source = GetComponent<AudioSource>();
		cam = Camera.main.GetComponent<UIDraggableCamera>();
		cam.addCallbackZoneChange(CameraPosChanged);
		musicVolume = backgroundMusic.volume;
		soundVolume = source.volume;
	}
	/// <summary>
	/// Passing false silences both sources; passing true restores the volumes captured in Start.
	/// </summary>
	public void mute(bool val)
	{
		Debug.Log(val);
		if(!val)
		{
			backgroundMusic.volume = 0;
			source.volume =0;
			ismute = true;
		}else{
			backgroundMusic.volume = musicVolume;
			source.volume =soundVolume;
			ismute = false;
		}
	}

	void Update()
	{
		if(ismute)
			return;
		// Volume is 0.3 plus one hundredth of the squared height offset, clamped to 0.3 to 1, so
		// an offset of 5 gives 0.55 and from about 8.4 it reaches 1; this replaces the music
		// volume every frame.
		float volume = Mathf.Clamp(((cam.transform.position.y - cam.DreamPosy)*(cam.transform.position.y - cam.DreamPosy)*0.01f) + 0.3f,0.3f,1);
		backgroundMusic.volume = volume;
	}

	public void PauseBackgroundMusic()
	{
		backgroundMusic.Pause();
	}
	public void ResumeBackgroundMusic()
	{
		backgroundMusic.Play();
	}

	public void CameraPosChanged()
	{
		if(cam.curzone == UIDraggableCamera.ZONE.DREAM)
		{
			changeBackgroundMusic("dream");
		}
		if(cam.curzone == UIDraggableCamera.ZONE.EARTH)
		{
			changeBackgroundMusic("earth");
		}
	}
	public void changeBackgroundMusic(string name)
	{
		backgroundMusic.clip = findClip(name);
		backgroundMusic.Play();
	}
	public void stopCurruntSound()
	{
		source.Stop();
	}
	public void playSound(string id)
	{
		AudioClip clip = findClip(id);
		if(clip != null)
			source.PlayOneShot(clip);
	}
	public void playSoundWithVolume(string id,float volume)
	{
		AudioClip clip = findClip(id);
		if(clip != null)
			source.PlayOneShot(clip,volume);
	}
	public void playSound(string id,float delay)
	{
		ArrayList list = new ArrayList();
		list.Add(id);
		list.Add(delay);
		// The id and delay travel in an ArrayList because a coroutine started by name takes a
		// single argument.
		StartCoroutine("delayAudio",list);
		
	}
	
	private IEnumerator delayAudio(object arg)
	{
		ArrayList list = (ArrayList)arg;
		yield return new WaitForSeconds((float)list[1]);
		AudioClip clip = findClip((string)list[0]);
		if(clip != null)
			source.PlayOneShot(clip);
		
	}

	public void playSound(string id,bool isLoop)
	{
		AudioClip clip = findClip(id);
		if(clip != null)
		{
			if(isLoop)
			{
				source.loop = true;
				source.clip = clip;
				source.Play();
			}else
			{
				source.PlayOneShot(clip);
			}
		}
		
	}

	/// <summary>
	/// A linear search by name; an unknown id yields null, which the playSound variants skip but
	/// changeBackgroundMusic assigns.
	/// </summary>
	private AudioClip findClip(string id)
	{
		
		foreach(AudioClip clip in clips)
		{
			if(clip.name == id)
				return clip;
		}
		return null;
	}
}
