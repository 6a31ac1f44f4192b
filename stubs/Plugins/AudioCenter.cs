// Stand-in for the AudioCenter plug-in (native Android sound): hands out sound ids and remembers the last sound played; no audio.
public static class AudioCenter
{
	static int loaded;
	public static int lastPlayedSound;
	public static bool isMute;

	public static int loadSound(string path)
	{
		loaded++;
		return loaded;
	}

	public static void playSound(int id, float volume = 1f)
	{
		if (!isMute)
			lastPlayedSound = id;
	}

	// val is "sound on", as soundonoff passes the same value to SoundManager.mute.
	public static void mute(bool val)
	{
		isMute = !val;
	}
}
