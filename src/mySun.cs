/*
 * Tracks a levelled sun that fires bursts of hits at the Tree and grows with each level. All
 * timing is measured against PlayTimeSave's playtime. A shot is ready once 120 seconds have passed
 * since lastShootTime, and a level-up is allowed once getMaxEevolutionTime has passed since
 * lastEvolutionTime. A coroutine refreshes the progress bar each second. The first click starts a
 * meeting conversation; later clicks shoot or open the sun panel.
 */
using UnityEngine;
using System.Collections;

public class mySun : Singleton<mySun> {

	public const int maxlevel = 100;
	
	public int level = 1;
	public float lastEvolutionTime, lastShootTime;
	public const int maxshoottime = 120;
	public Animator ani;
	public mProgbar progbar;
	public Transform shootpos;
	public Transform sphere;
	public Transform sun_effect;
	Vector3 initscale_sphere;
	Vector3 initscale_suneffect;
	public conversation conv_meet;
	// Use this for initialization
	void Start () {
		initscale_sphere = sphere.localScale;	
		initscale_suneffect = sun_effect.localScale; 

		// A zero lastShootTime is the not-yet-met state, so the bar stays hidden until click or
		// init sets a time.
		if(lastShootTime == 0)
		{
			progbar.gameObject.SetActive(false);
		}
		else{
			progbar.gameObject.SetActive(true);
		}
		StartCoroutine("setprogbar");
		setScale(level);
	}
	public void init(int level, float lastShootTime, float lastEvolutionTime)
	{
		this.level = level;
		this.lastShootTime = lastShootTime;
		this.lastEvolutionTime = lastEvolutionTime;
		progbar.gameObject.SetActive(true);
	}
	IEnumerator setprogbar()
	{
		while(true)
		{
			yield return new WaitForSeconds(1);
			float  elapsed= Singleton<PlayTimeSave>.Instance.playtime - lastShootTime;
			// This is the fraction of the 120-second cooldown that has elapsed, clamped to 0..1;
			// for example, 60 seconds elapsed gives 0.5.
			float f = elapsed/maxshoottime;
			f = Mathf.Clamp(f,0,1);
			progbar.value = f;
		}
	}
	public float getRemainShootTime()
	{
		float elapsed= Singleton<PlayTimeSave>.Instance.playtime - lastShootTime;
		float r = maxshoottime - elapsed;
		if(r < 0)return 0;
		return r;
	}
	public void shoot()
	{
		
		if(getRemainShootTime() > 0) return;
		progbar.gameObject.SetActive(false);
		lastShootTime = Singleton<PlayTimeSave>.Instance.playtime;
		StartCoroutine("shoot_");
	}
	IEnumerator shoot_()
	{
		ani.SetBool("shoot",true);
		// Thirty hits spaced 0.2 seconds apart make a burst of about six seconds.
		int remainshoot = 30;
		while(remainshoot > 0)
		{
			yield return new WaitForSeconds(0.2f);
			Singleton<popupTextMaker>.Instance.popupText2(shootpos.position,getPower() + string.Empty,Color.green);
			Singleton<Tree>.Instance.hittedAsLight(getPower());			
			remainshoot--;
		}
		// lastShootTime is set again here so the cooldown counts from the end of the burst, not
		// its start.
		lastShootTime = Singleton<PlayTimeSave>.Instance.playtime;
		ani.SetBool("shoot",false);
		progbar.gameObject.SetActive(true);
	}
	public float getMaxEevolutionTime(int level)
	{
		// Level 1 waits 300 seconds and each later level adds 1800, so level 3 waits 300 + 3600 =
		// 3900 seconds.
		return 300 + 30*60*(level -1);
	}
	public float getPower()
	{
		// Level 1 hits for 10 and level 2 for 1,000,010.
		return 10 + 1000000 * (level-1);
	}
	public bool LevelUp()
	{
		float elapsed= Singleton<PlayTimeSave>.Instance.playtime - lastEvolutionTime;
		if(elapsed < getMaxEevolutionTime(level) || level >= maxlevel) return false;
		level++;
		lastEvolutionTime = Singleton<PlayTimeSave>.Instance.playtime;
		// The scale tween starts 0.35 seconds after the level rises and reads the new level at
		// that moment.
		Invoke("setScaleAnimation",0.35f);
		return true;
	}
	public float getRemainTime()
	{
		float elapsed= Singleton<PlayTimeSave>.Instance.playtime - lastEvolutionTime;
		float r = getMaxEevolutionTime(level) - elapsed;
		if(r <= 0)return 0;
		return r;
	}
	void setScale(int level)
	{
		// Growth stops at level 50, so any higher level gets the same size as level 50.
		sphere.localScale = initscale_sphere + new Vector3(0.5f,0.5f,0.5f) * (Mathf.Clamp(level,1,50) -1);
		sun_effect.localScale = initscale_suneffect + new Vector3(0.55f,0.55f,0.55f) * (Mathf.Clamp(level,1,50) -1);
		sun_effect.GetComponent<ParticleSystem>().startSize = 0.5f + 0.3f* (Mathf.Clamp(level,1,50) -1);
	}
	void setScaleAnimation()
	{
		iTween.ScaleTo(sphere.gameObject, initscale_sphere + new Vector3(0.5f,0.5f,0.5f) * (Mathf.Clamp(level,1,50) -1), 1);
		iTween.ScaleTo(sun_effect.gameObject, initscale_suneffect + new Vector3(0.55f,0.55f,0.55f) * (Mathf.Clamp(level,1,50) -1), 1);
		sun_effect.GetComponent<ParticleSystem>().startSize = 0.5f + 0.3f* (Mathf.Clamp(level,1,50) -1);
	}
	public void click()
	{
		if(lastShootTime == 0)
		{ 
			// Backdating lastShootTime by 110 seconds leaves 10 seconds before the first shot is
			// ready.
			lastShootTime =  Singleton<PlayTimeSave>.Instance.playtime -maxshoottime + 10;
		    lastEvolutionTime = Singleton<PlayTimeSave>.Instance.playtime;
			conv_meet.gameObject.SetActive(true);
			conv_meet.addOnConvEnded(OnCovEnded);
			Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth(this.transform.position.y,0.6f);
			Singleton<UIDraggableCamera>.Instance.fixcam();
			Singleton<QuestCenter>.Instance.SetMySunMeet();
		}
		else{
			if(getRemainShootTime() <= 0)
			{
				shoot();
			}
			else{
				Singleton<PanelManager>.Instance.openMySun();
			}
		}
	}
	void OnCovEnded()
	{
		Singleton<UIDraggableCamera>.Instance.unfixcam();
		progbar.gameObject.SetActive(true);
		conv_meet.gameObject.SetActive(false);
	}
}
