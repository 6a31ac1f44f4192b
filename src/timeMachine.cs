/*
 * Charges over 180 seconds and, once charged, speeds up the game by setting Time.timeScale to the
 * level's power for the level's shoot time. Then it restores normal speed and sound and starts
 * charging again. Level 0 hides the machine and makes Update and clicks do nothing.
 */
using UnityEngine;

public class timeMachine : Singleton<timeMachine>
{
	[HideInInspector]
	public const float delay = 180f;

	[HideInInspector]
	public int level;

	public Animator ani;

	public GameObject body;

	public mProgbar slider;

	[HideInInspector]
	public float power = 1f;

	[HideInInspector]
	public float remainTime = delay;

	private state curState;

	/// <summary>
	/// A remainTime at or below zero starts the machine already charged. Level 0 returns before
	/// power or remainTime are set.
	/// </summary>
	public void init(int level, float remainTime)
	{
		this.level = level;
		if (level == 0)
		{
			this.body.SetActive(false);
			this.slider.gameObject.SetActive(false);
			return;
		}
		this.power = this.getPower(level);
		this.slider.gameObject.SetActive(true);
		this.body.SetActive(true);
		this.level = level;
		this.remainTime = remainTime;
		if (remainTime <= 0f)
		{
			this.curState = state.charged;
		}
		else
		{
			this.curState = state.idle;
		}
		// The animator's "state" integer follows the enum order: 0 idle, 1 charged, 2 active.
		this.ani.SetInteger("state", (int)this.curState);
	}

	/// <summary>
	/// Level 1 gives 2x speed and level 3 gives 4x.
	/// </summary>
	public float getPower(int level)
	{
		return 2f + (level - 1);
	}

	/// <summary>
	/// Level 1 gives 50 and level 3 gives 70. Invoke counts this in scaled time, so at 2x speed a
	/// 50-second run lasts about 25 real seconds.
	/// </summary>
	public float getShootTime(int level)
	{
		return 50 + 10 * (level - 1);
	}

	/// <summary>
	/// Going from level 0 to 1 shows the body and slider. The new level is saved at once.
	/// </summary>
	public void LevelUp()
	{
		this.level++;
		this.power = this.getPower(this.level);
		if (this.level == 1)
		{
			this.body.SetActive(true);
			this.slider.gameObject.SetActive(true);
		}
		Singleton<FileManager>.Instance.Save();
	}

	private void OnClick()
	{
		if (this.level == 0)
		{
			return;
		}
		this.shoot();
	}

	private void Update()
	{
		if (this.level == 0)
		{
			return;
		}
		this.remainTime -= Time.deltaTime;
		// Fill fraction of the charge; remainTime 45 gives (180 − 45) / 180 = 0.75.
		this.slider.value = (delay - this.remainTime) / delay;
		// Runs each frame while empty, so the charged state is re-applied until a shot resets
		// remainTime.
		if (this.remainTime <= 0f)
		{
			this.remainTime = 0f;
			this.curState = state.charged;
			this.ani.SetInteger("state", 1);
		}
	}

	public bool isCharged()
	{
		return this.remainTime <= 0f;
	}

	public void shoot()
	{
		if (!this.isCharged())
		{
			return;
		}
		this.curState = state.active;
		this.ani.SetInteger("state", 2);
		Time.timeScale = this.power;
		// Charging restarts from the full delay and counts down during the speed-up as well;
		// stopShoot resets it to the full delay again.
		this.remainTime = delay;
		base.Invoke("stopShoot", this.getShootTime(this.level));
		Singleton<SoundManager>.Instance.PauseBackgroundMusic();
		Singleton<SoundManager>.Instance.playSound("timemachine", true);
		this.slider.gameObject.SetActive(false);
	}

	public void stopShoot()
	{
		this.slider.gameObject.SetActive(true);
		this.remainTime = delay;
		this.curState = state.idle;
		this.ani.SetInteger("state", 0);
		Time.timeScale = 1f;
		Singleton<SoundManager>.Instance.stopCurruntSound();
		Singleton<SoundManager>.Instance.ResumeBackgroundMusic();
	}

	private enum state
	{
		idle,
		charged,
		active
	}
}
