// Stand-in for the AudioCenter plug-in (native Android sound): hands out sound ids and prints each sound that would be heard; no audio.
public static class AudioCenter
{
	static int loaded;
	public static bool isMute;

	public static int loadSound(string path)
	{
		loaded++;
		return loaded;
	}

	public static void playSound(int id, float volume = 1f)
	{
		if (!isMute)
			UnityEngine.Debug.Log("AudioCenter sound " + id);
	}

	// val is "sound on", as soundonoff passes the same value to SoundManager.mute.
	public static void mute(bool val)
	{
		isMute = !val;
	}
}
