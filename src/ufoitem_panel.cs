/*
 * Base class for upgrade panels. Subclasses supply the current and max level, the cost per level,
 * the power text and the upgrade action. This class wires the buttons, buys the next level with
 * Vibranium and refreshes the labels every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ufoitem_panel: MonoBehaviour {
	public Text level;
	public Text Vibranium;
	public Text title;
	public Text explain;
	public Text power;
	public Button btn;
	public Button btn_close;
	public string id_title;
	public string id_explain;

	protected abstract int getMaxLevel ();
	protected abstract int getCost (int level);
	protected abstract int getCurLevel ();
	protected abstract void levelup ();

	protected abstract string getPower();

	void Start(){
		title.text = Singleton<Lang>.Instance.getString (id_title);
		explain.text = Singleton<Lang>.Instance.getString (id_explain);
		btn.onClick.AddListener (LevelUp);
		btn_close.onClick.AddListener (close);
	}
	public void LevelUp(){
		if (getCurLevel () >= getMaxLevel ()) {
			return;
		}
		ulong cur = Singleton<Cargo> .Instance.Vibranium;
		// The price is the one for the next level, getCurLevel()+1, and it is deducted before
		// levelup runs.
		if ((int)cur >= getCost (getCurLevel () + 1)) {
			Singleton<Cargo>.Instance.decreaseVibranium ((ulong)getCost (getCurLevel () + 1));
			levelup ();
			Singleton<SoundManager>.Instance.playSound ("suc");
		} else {
			return;
		}
	}
	void Update(){
		Vibranium.text=getCost(getCurLevel()+1)+string.Empty;
		level.text = "Level:" + getCurLevel ();
		power.text = getPower ();
		// At level 0 the level and power labels are blanked. At max level the cost label reads
		// MaxLevel and the button turns gray.
		if (getCurLevel () == 0) {
			level.text = string.Empty;
			power.text = string.Empty;
		}
		if (getMaxLevel () <= getCurLevel ()) {
			Vibranium.text="MaxLevel";
			Vibranium.color=Color.gray;
			btn.GetComponent<Image> ().color =Color.gray;
		}
	}
	public void open(){
		gameObject.SetActive (true);
	}
	public void close(){
		gameObject.SetActive (false);
	}
}
