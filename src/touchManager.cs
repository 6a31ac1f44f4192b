/*
 * Turns a press and release on this object's collider into a click for registered listeners. A
 * release that moved more than 10 pixels vertically, or that is over any EventSystem raycast hit,
 * is ignored. A click plays a sound on Android and then calls each listener.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class touchManager : Singleton<touchManager>
{
	private int id;

	private List<callback.callbackVoid> callbackList = new List<callback.callbackVoid>();

	private float mouseDownPos;

	private void Start()
	{
	}

	public void AddClickLaistener(callback.callbackVoid callback)
	{
		this.callbackList.Add(callback);
	}

	public void removeClickListener(callback.callbackVoid callback)
	{
		this.callbackList.Remove(callback);
	}

	public void audioplay()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			AudioCenter.playSound(this.id, 0.3f);
		}
	}

	private void OnMouseDown()
	{
		if (this.IsPointerOverUIObject())
		{
			return;
		}
		// Only vertical movement is recorded, so horizontal drags still count as clicks.
		this.mouseDownPos = Input.mousePosition.y;
	}

	private void OnMouseUp()
	{
		float movedY = Input.mousePosition.y - this.mouseDownPos;
		if (Mathf.Abs(movedY) > 10f)
		{
			return;
		}
		if (this.IsPointerOverUIObject())
		{
			return;
		}
		this.OnMouseClick();
	}

	private void OnMouseClick()
	{
		this.audioplay();
		// A copy, so a callback may add or remove a listener.
		foreach (callback.callbackVoid current in this.callbackList.ToArray())
		{
			current();
		}
	}

	/// <summary>
	/// Counts any raycast result from the current EventSystem, so any hit it reports blocks the
	/// click.
	/// </summary>
	private bool IsPointerOverUIObject()
	{
		PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
		pointerEventData.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		List<RaycastResult> list = new List<RaycastResult>();
		EventSystem.current.RaycastAll(pointerEventData, list);
		return list.Count > 0;
	}
}
