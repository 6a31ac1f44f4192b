/*
 * Tracks the tree's height, level and hit points, and turns damage into growth. Each hit lowers
 * HP; when HP reaches zero the height rises by one, HP refills from the height table, and the
 * grow-up listeners and growth animation run. The float hits also show a notice at every tenth
 * height. minushit raises HP up to the maximum. Every hit and heal first checks a height cap that
 * depends on quest and character states, and does nothing at or above it. Update turns the running
 * damage and healing totals into per-window figures and counts down the hit-light timer.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tree : Singleton<Tree>
{
	public delegate void callbackVoid();

	/// <summary>
	/// Time since level load at which the current totalling window started; Update moves it forward
	/// when it rolls the window.
	/// </summary>
	private float time_lastAmountcheck;

	/// <summary>
	/// Damage dealt through the float hit methods during the last completed window of just over one
	/// second. It is a total for that window, not an average per hit.
	/// </summary>
	public float plusAvr;

	/// <summary>
	/// Healing from minushit during the last completed window, the counterpart of plusAvr.
	/// </summary>
	public float minusAvr;

	/// <summary>
	/// Running damage total for the current window; Update copies it to plusAvr and clears it. The
	/// no-argument hitted does not add to it.
	/// </summary>
	private float plusAmount;

	/// <summary>
	/// Running healing total from minushit for the current window; Update copies it to minusAvr and
	/// clears it.
	/// </summary>
	private float minusAmount;

	/// <summary>
	/// Seconds left on the hit-light flag. hittedAsLight and the K key set it to 1, Update counts
	/// it down each frame, and ishitlight reads it.
	/// </summary>
	private float hitlight;

	/// <summary>
	/// Current height. It starts at 1, rises by one each time HP is used up, and is read as an int
	/// through CurHeight.
	/// </summary>
	private mint curHeight = new mint(1uL);

	/// <summary>
	/// Current level, changed only by init and levelUp.
	/// </summary>
	private mint curLevel = new mint(0uL);

	/// <summary>
	/// Current HP for this height, lowered by hits and raised by minushit. The default of 40 holds
	/// only until init runs.
	/// </summary>
	private double curHp = 40.0;

	/// <summary>
	/// Maximum HP for the current height, recomputed from getTreeHP on init and on each growth.
	/// </summary>
	private double maxHp = 40.0;

	/// <summary>
	/// Base HP per height, indexed directly by height. getTreeHP scales each entry by a factor
	/// chosen by the height band. Index 0 holds 0.
	/// </summary>
	private double[] TABLE_HP = new double[]
	{
		0.0,
		45.0,
		75.0,
		200.0,
		250.0,
		250.0,
		500.0,
		500.0,
		510.0,
		300.0,
		300.0,
		535.0,
		540.0,
		553.0,
		736.0,
		979.0,
		1302.0,
		1732.0,
		2303.0,
		3064.0,
		4074.0,
		5419.0,
		7207.0,
		9586.0,
		12749.0,
		16956.0,
		22552.0,
		28190.0,
		35237.0,
		44046.0,
		55058.0,
		68823.0,
		86028.0,
		107535.0,
		134419.0,
		168024.0,
		210030.0,
		262537.0,
		328172.0,
		410215.0,
		512769.0,
		640961.0,
		769153.0,
		922983.0,
		1107580.0,
		1329096.0,
		1594915.0,
		1913898.0,
		2296678.0,
		2756014.0,
		3307216.0,
		3968659.0,
		4762391.0,
		5714870.0,
		6857844.0,
		8229412.0,
		9875295.0,
		11850354.0,
		14220424.0,
		17064509.0,
		20477411.0,
		24572893.0,
		29487472.0,
		35384966.0,
		42461960.0,
		50954351.0,
		61145222.0,
		73374266.0,
		88049119.0,
		105658943.0,
		126790732.0,
		152148878.0,
		182578654.0,
		219094385.0,
		262913262.0,
		315495914.0,
		378595097.0,
		454314116.0,
		545176939.0,
		654212327.0,
		785054793.0,
		942065751.0,
		1130478902.0,
		1356574682.0,
		1627889618.0,
		1953467542.0,
		2344161051.0,
		2695785208.0,
		3100152989.0,
		3565175938.0,
		4099952328.0,
		4714945178.0,
		5422186954.0,
		6235514997.0,
		7170842247.0,
		8246468584.0,
		9483438872.0,
		10905954703.0,
		12541847908.0,
		14423125094.0,
		16586593858.0,
		19074582937.0,
		21935770377.0,
		25226135934.0,
		29010056324.0,
		33361564773.0,
		38365799489.0,
		42202379438.0,
		46422617381.0,
		51064879120.0,
		56171367031.0,
		61788503735.0,
		67967354108.0,
		74764089519.0,
		82240498471.0,
		90464548318.0,
		99511003150.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		99999999999.0,
		199999999999.0,
		199999999999.0,
		199999999999.0,
		199999999999.0,
		199999999999.0,
		199999999999.0,
		199999999999.0,
		199999999999.0,
		199999999999.0,
		199999999999.0,
		299999999999.0,
		299999999999.0,
		299999999999.0,
		299999999999.0,
		299999999999.0,
		299999999999.0,
		299999999999.0,
		299999999999.0,
		299999999999.0,
		299999999999.0,
		399999999999.0,
		399999999999.0,
		399999999999.0,
		399999999999.0,
		399999999999.0,
		399999999999.0,
		399999999999.0,
		399999999999.0,
		399999999999.0,
		399999999999.0,
		499999999999.0,
		499999999999.0,
		499999999999.0,
		499999999999.0,
		499999999999.0,
		499999999999.0,
		499999999999.0,
		499999999999.0,
		499999999999.0,
		499999999999.0,
		599999999999.0,
		599999999999.0,
		599999999999.0,
		599999999999.0,
		599999999999.0,
		599999999999.0,
		599999999999.0,
		599999999999.0,
		599999999999.0,
		599999999999.0,
		699999999999.0,
		699999999999.0,
		699999999999.0,
		699999999999.0,
		699999999999.0,
		699999999999.0,
		699999999999.0,
		699999999999.0,
		699999999999.0,
		699999999999.0,
		799999999999.0,
		799999999999.0,
		799999999999.0,
		799999999999.0,
		799999999999.0,
		799999999999.0,
		799999999999.0,
		799999999999.0,
		799999999999.0,
		799999999999.0,
		899999999999.0,
		899999999999.0,
		899999999999.0,
		899999999999.0,
		899999999999.0,
		899999999999.0,
		899999999999.0,
		899999999999.0,
		899999999999.0,
		899999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		999999999999.0,
		1999999999999.0,
		1999999999999.0,
		1999999999999.0,
		1999999999999.0,
		1999999999999.0,
		1999999999999.0,
		1999999999999.0,
		1999999999999.0,
		1999999999999.0,
		1999999999999.0,
		2999999999999.0,
		2999999999999.0,
		2999999999999.0,
		2999999999999.0,
		2999999999999.0,
		2999999999999.0,
		2999999999999.0,
		2999999999999.0,
		2999999999999.0,
		2999999999999.0,
		3999999999999.0,
		3999999999999.0,
		3999999999999.0,
		3999999999999.0,
		3999999999999.0,
		3999999999999.0,
		3999999999999.0,
		3999999999999.0,
		3999999999999.0,
		3999999999999.0,
		3999999999999.0,
		4999999999999.0,
		4999999999999.0,
		4999999999999.0,
		4999999999999.0,
		4999999999999.0,
		4999999999999.0,
		4999999999999.0,
		4999999999999.0,
		4999999999999.0,
		5999999999999.0,
		5999999999999.0,
		5999999999999.0,
		5999999999999.0,
		5999999999999.0,
		5999999999999.0,
		5999999999999.0,
		5999999999999.0,
		5999999999999.0,
		5999999999999.0,
		6999999999999.0,
		6999999999999.0,
		6999999999999.0,
		6999999999999.0,
		6999999999999.0,
		6999999999999.0,
		6999999999999.0,
		6999999999999.0,
		6999999999999.0,
		6999999999999.0,
		7999999999999.0,
		7999999999999.0,
		7999999999999.0,
		7999999999999.0,
		7999999999999.0,
		7999999999999.0,
		7999999999999.0,
		7999999999999.0,
		7999999999999.0,
		7999999999999.0,
		8999999999999.0,
		8999999999999.0,
		8999999999999.0,
		8999999999999.0,
		8999999999999.0,
		8999999999999.0,
		8999999999999.0,
		8999999999999.0,
		8999999999999.0,
		8999999999999.0,
		9999999999999.0,
		9999999999999.0,
		9999999999999.0,
		9999999999999.0,
		9999999999999.0,
		9999999999999.0,
		9999999999999.0,
		9999999999999.0,
		9999999999999.0,
		9999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0,
		99999999999999.0
	};

	/// <summary>
	/// Listeners given the new height after each growth step, called in the order they were added.
	/// Nothing here removes them.
	/// </summary>
	private List<callback.callbackInt> List_Callback_OnGrowUp = new List<callback.callbackInt>();

	/// <summary>
	/// Listeners given the new level after levelUp.
	/// </summary>
	private List<callback.callbackInt> List_Callback_OnLevelUp = new List<callback.callbackInt>();

	/// <summary>
	/// Loads saved state. A negative curHp means no saved HP, and it is replaced by the height-1
	/// value (45), not the value for curHeight. maxHp is recomputed from curHeight rather than
	/// loaded, so a stored curHp above it stays until the next growth or heal clamps it.
	/// </summary>
	public void init(int curHeight, int curLevel, float curHp)
	{
		if (curHp < 0f)
		{
			curHp = (float)this.getTreeHP(1);
		}
		this.curLevel.value = (ulong)curLevel;
		this.curHp = curHp;
		this.curHeight.value = (ulong)curHeight;
		this.maxHp = this.getTreeHP(curHeight);
		// Called only after height, level and HP are stored, so anything it reads from this Tree
		// sees the loaded values.
		Singleton<TreeVisibleManager>.Instance.init();
	}

	/// <summary>
	/// Returns the maximum HP for a height as a table entry times a band factor. Examples: height 1
	/// gives 45, height 10 gives 300, height 55 gives 8229412 × 0.5 = 4114706, and height 0 gives
	/// 0. A negative height fails on the array index.
	/// </summary>
	public double getTreeHP(int height)
	{
		double result = 0.0;
		if (height <= 50)
		{
			result = this.TABLE_HP[height];
		}
		else if (height > 50 && height <= 60)
		{
			result = this.TABLE_HP[height] * 0.5;
		}
		else if (height > 60 && height <= 80)
		{
			// Heights 61 to 80 get about 5% of the table entry.
			result = this.TABLE_HP[height] * 0.0500000007450580596;
		}
		else if (height > 80 && height <= 200)
		{
			// Heights 81 to 200 get about 1% of the table entry.
			result = this.TABLE_HP[height] * 0.00999999977648258;
		}
		else if (height > 200 && height <= 300)
		{
			// Heights 201 to 300 get about 10% of the table entry.
			result = this.TABLE_HP[height] * 0.100000001490116119;
		}
		else if (height > 300 && height <= 400)
		{
			// Heights 301 to 400 use the table entry unscaled.
			result = this.TABLE_HP[height];
		}
		else
		{
			// Above 400 the index no longer follows the height. The result is the fixed entry 491
			// at about 1%, plus 10000 for each height above 500; for heights below 500 that term
			// is negative.
			result = this.TABLE_HP[491] * 0.00999999977648258 + 10000 * (height - 500);
		}
		return result;
	}

	/// <summary>
	/// Raises the level by one and passes the new level to each listener. Unlike growth, it has no
	/// cap and does not touch HP.
	/// </summary>
	public void levelUp()
	{
		this.curLevel += 1uL;
		foreach (callback.callbackInt current in this.List_Callback_OnLevelUp)
		{
			current(this.CurLevel);
		}
	}

	public int CurLevel
	{
		get
		{
			return (int)this.curLevel.value;
		}
	}

	public int CurHeight
	{
		get
		{
			return (int)this.curHeight.value;
		}
	}

	public double CurHP
	{
		get
		{
			return this.curHp;
		}
	}

	public double MaxHP
	{
		get
		{
			return this.maxHp;
		}
	}

	/// <summary>
	/// One-point hit that uses the same growth rule as hitted(float). It does not add to
	/// plusAmount, calls the listeners before the animation, and shows no 10-km notice.
	/// </summary>
	public void hitted()
	{
		if (this.curHeight.value >= (ulong)this.getTreeLimit())
		{
			return;
		}
		this.curHp -= 1.0;
		// Excess damage is not carried over: HP refills to the new maximum however far it went
		// below zero, so one hit grows the tree by at most one height. Example: curHp 1 at height
		// 1 becomes height 2 with curHp 75.
		if (this.curHp <= 0.0)
		{
			this.curHeight += 1uL;
			this.maxHp = this.getTreeHP((int)this.curHeight.value);
			this.curHp = this.maxHp;
			foreach (callback.callbackInt current in this.List_Callback_OnGrowUp)
			{
				current((int)this.curHeight.value);
			}
			Singleton<TreeVisibleManager>.Instance.GrowupAnimation();
		}
	}

	/// <summary>
	/// Height cap for hits and heals; at or above it they return without change. Example: with a
	/// cap of 140, a hit that empties HP at height 139 grows the tree to 140, and later hits are
	/// ignored.
	/// </summary>
	private int getTreeLimit()
	{
		// Checked in order: 140 before the LittlePrince event, then 400 while quest36 is none,
		// 402 while Dende is beforemeet, otherwise 410.
		if (Singleton<LittlePrince>.Instance.curEventState == LittlePrince.PrinceState.beforemeet)
		{
			return 140;
		}
		if (Singleton<QuestCenter>.Instance.getState("quest36") == QuestCenter.qState.none)
		{
			return 400;
		}
		if (Singleton<Dende>.Instance.curstate == Dende.State.beforemeet)
		{
			return 402;
		}
		return 410;
	}

	/// <summary>
	/// Rolls the window on the first frame that comes more than one second after the last roll, so
	/// each window lasts a little over a second. Example: last roll at 10.0 and a frame at 11.02
	/// publishes the totals for 10.0 to 11.02.
	/// </summary>
	private void Update()
	{
		if (this.time_lastAmountcheck + 1f < Time.timeSinceLevelLoad)
		{
			this.time_lastAmountcheck = Time.timeSinceLevelLoad;
			this.plusAvr = this.plusAmount;
			this.minusAvr = this.minusAmount;
			this.plusAmount = 0f;
			this.minusAmount = 0f;
		}
		// Keeps falling below zero between sets; only its sign is read.
		this.hitlight -= Time.deltaTime;
		if (Input.GetKeyDown(KeyCode.K))
		{
			this.hitlight = 1f;
		}
	}

	/// <summary>
	/// Heals by amount and clamps at maxHp. The amount is added to the healing total before
	/// clamping, so the total can exceed the HP actually restored. Example: curHp 40, maxHp 45 and
	/// amount 10 give curHp 45 and minusAmount +10.
	/// </summary>
	public void minushit(float amount)
	{
		if (this.curHeight.value >= (ulong)this.getTreeLimit())
		{
			return;
		}
		this.curHp += amount;
		this.minusAmount += amount;
		if (this.curHp > this.maxHp)
		{
			this.curHp = this.maxHp;
		}
	}

	/// <summary>
	/// Main damage path: subtracts amount and adds it to the window total. When HP is used up, the
	/// tree grows one height and runs the animation before the listeners.
	/// </summary>
	public void hitted(float amount)
	{
		if (this.curHeight.value >= (ulong)this.getTreeLimit())
		{
			return;
		}
		this.curHp -= amount;
		this.plusAmount += amount;
		if (this.curHp <= 0.0)
		{
			this.curHeight += 1uL;
			this.maxHp = this.getTreeHP((int)this.curHeight.value);
			this.curHp = this.maxHp;
			Singleton<TreeVisibleManager>.Instance.GrowupAnimation();
			foreach (callback.callbackInt current in this.List_Callback_OnGrowUp)
			{
				current((int)this.curHeight.value);
			}
			// Only exact multiples of ten trigger the notice; reaching height 20 shows "20KM
			// !!!!!".
			if (this.CurHeight % 10 == 0)
			{
				Singleton<Notice>.Instance.Msg_Green(this.CurHeight.ToString() + "KM !!!!!");
			}
		}
	}

	/// <summary>
	/// True until one second after hitlight was last set, since Update counts it down by frame
	/// time.
	/// </summary>
	public bool ishitlight()
	{
		return this.hitlight > 0f;
	}

	/// <summary>
	/// Same as hitted(float), but it also sets the hit-light flag for one second, even when the hit
	/// causes no growth.
	/// </summary>
	public void hittedAsLight(float amount)
	{
		if (this.curHeight.value >= (ulong)this.getTreeLimit())
		{
			return;
		}
		this.curHp -= amount;
		this.plusAmount += amount;
		this.hitlight = 1f;
		if (this.curHp <= 0.0)
		{
			this.curHeight += 1uL;
			this.maxHp = this.getTreeHP((int)this.curHeight.value);
			this.curHp = this.maxHp;
			Singleton<TreeVisibleManager>.Instance.GrowupAnimation();
			foreach (callback.callbackInt current in this.List_Callback_OnGrowUp)
			{
				current((int)this.curHeight.value);
			}
			if (this.CurHeight % 10 == 0)
			{
				Singleton<Notice>.Instance.Msg_Green(this.CurHeight.ToString() + "KM !!!!!");
			}
		}
	}

	/// <summary>
	/// Adds a grow-up listener; a delegate added twice is called twice.
	/// </summary>
	public void addOnGrowUp(callback.callbackInt callback)
	{
		this.List_Callback_OnGrowUp.Add(callback);
	}

	public void addOnLevelUp(callback.callbackInt callback)
	{
		this.List_Callback_OnLevelUp.Add(callback);
	}
}
