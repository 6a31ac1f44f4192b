/*
 * Base for one visible tree segment tied to a height. setDynamicHeight shows or hides the segment
 * against the Tree's current height and manages its km label, and subclasses react through
 * HeightChanged. A click hits the Tree with the finger power and triggers touch effects.
 */
using UnityEngine;

public abstract class TreeChild : MonoBehaviour
{
	public float growthPointY = 0.1f;

	public int myHeight_Dynamic;

	public int id;

	private Vector3 initScale;

	public TextMesh label_heigh;

	private GameObject childobj;

	public GameObject treesub;

	private Color initColor;

	public Animator ani;

	public abstract Vector3 getRandomApplePosition(int height);

	/// <summary>
	/// Saves the starting scale and label colour, which setDynamicHeight and popAnimation restore.
	/// Calls made before Start would use a zero scale.
	/// </summary>
	private void Start()
	{
		this.initScale = base.transform.localScale;
		this.initColor = this.label_heigh.color;
	}

	public virtual void HeightChanged(int height)
	{
	}

	/// <summary>
	/// Hides segments above the current height or at zero or below; in that case HeightChanged is
	/// not called. Multiples of 5 get a plain label only when below CurHeight − 1. For example,
	/// with CurHeight 12 segment 10 is labelled, but with CurHeight 11 it is not. The top segment
	/// always gets a bold white label.
	/// </summary>
	public void setDynamicHeight(int height)
	{
		this.myHeight_Dynamic = height;
		this.label_heigh.gameObject.SetActive(false);
		if (this.myHeight_Dynamic > Singleton<Tree>.Instance.CurHeight || this.myHeight_Dynamic <= 0)
		{
			base.gameObject.SetActive(false);
			return;
		}
		if (this.myHeight_Dynamic <= Singleton<Tree>.Instance.CurHeight)
		{
			base.gameObject.SetActive(true);
			base.transform.localScale = this.initScale;
			if (this.myHeight_Dynamic % 5 == 0 && this.myHeight_Dynamic < Singleton<Tree>.Instance.CurHeight - 1)
			{
				this.label_heigh.gameObject.SetActive(true);
				this.label_heigh.text = this.myHeight_Dynamic + "km";
				this.label_heigh.color = this.initColor;
				this.label_heigh.fontStyle = FontStyle.Normal;
			}
			if (this.myHeight_Dynamic == Singleton<Tree>.Instance.CurHeight)
			{
				this.label_heigh.gameObject.SetActive(true);
				this.label_heigh.color = new Color(1f, 1f, 1f, 1f);
				this.label_heigh.fontStyle = FontStyle.Bold;
				this.label_heigh.text = this.myHeight_Dynamic + "km";
			}
		}
		this.HeightChanged(height);
	}

	public void popAnimation()
	{
		base.gameObject.SetActive(true);
		iTween.PunchScale(base.gameObject, this.initScale, 1f);
	}

	/// <summary>
	/// Ignores taps on segments outside 1..CurHeight, and plays the "click" trigger only when an
	/// animator is assigned.
	/// </summary>
	public virtual void OneTreeTouchEvent()
	{
		if (this.myHeight_Dynamic < 1 || this.myHeight_Dynamic > Singleton<Tree>.Instance.CurHeight)
		{
			return;
		}
		if (this.ani != null)
		{
			this.ani.SetTrigger("click");
		}
	}

	/// <summary>
	/// Applies the finger power as damage. The popup number appears only while the hit slider is
	/// shown, offset by (0.8, 0.1) from its world position.
	/// </summary>
	private void OnFingerClick()
	{
		Singleton<Tree>.Instance.hitted(Singleton<finger>.Instance.getFingerPower());
		if (Singleton<ui_TreeHit>.Instance.slider.gameObject.activeSelf)
		{
			Singleton<popupTextMaker>.Instance.popupText2(Camera.main.ScreenToWorldPoint(Singleton<ui_TreeHit>.Instance.slider.transform.position) + new Vector3(0.8f, 0.1f, 0f), Singleton<finger>.Instance.getFingerPower() + string.Empty, Color.green);
		}
		Singleton<finger>.Instance.effet();
		Singleton<TreeVisibleManager>.Instance.TriggerTreeOnTouch();
	}

	protected TreeChild()
	{
	}
}
