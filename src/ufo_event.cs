/*
 * Tracks the UFO story event in two states. init sets the scene straight to the pre-event layout
 * (UFO and dialogue hidden, trigger bird shown) or to the finished layout. ufpAppear plays the
 * crash, moves and locks the camera and shows the dialogue. When the dialogue ends, OnStartConvEnd
 * releases the camera, switches to the on-tree animation, marks the event as appeared and calls
 * the listeners.
 */
using UnityEngine;
using System.Collections.Generic;

public class ufo_event : Singleton<ufo_event>{
	public conversation conv;
	public Animator ani;
	public enum UFOSTATE
	{
		before,appear
	};

	public GameObject obj_ufo;
	public GameObject triggerBird;

	public UFOSTATE curEventState;
	private enum aniState
	{
		none,crash,ontree
	};
	private aniState curAniState;

	private List<callback.callbackVoid> list_OnStateChanged=new List<callback.callbackVoid>();
	public void AddOnStateChanged(callback.callbackVoid callback){
		list_OnStateChanged.Add (callback);
	}

	void Callcallback(){
		foreach (callback.callbackVoid _callback in list_OnStateChanged) {
			_callback.Invoke ();
		}
	}
	// Use this for initialization
	public void init (UFOSTATE state) {
		curEventState = state;
		if(curEventState==UFOSTATE.before){
			conv.gameObject.SetActive (false);
			obj_ufo.SetActive (false);
			curAniState=aniState.none;
			triggerBird.SetActive (true);
		}
		if(curEventState==UFOSTATE.appear){
			GameObject.Destroy (conv.gameObject);
			obj_ufo.SetActive (true);
			curAniState=aniState.ontree;
			triggerBird.SetActive (false);
		}
		// The animator's state integer is the aniState ordinal: 0 none, 1 crash, 2 ontree.
		ani.SetInteger ("state", (int)curAniState);
	}

	public void ufpAppear(){
		Singleton<UIDraggableCamera>.Instance.fixcam();
		Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth (transform.position.y, 0.5f);
		conv.gameObject.SetActive (true);
		obj_ufo.SetActive (true);
		curAniState = aniState.crash;
		ani.SetInteger ("state", (int)curAniState);
		conv.addOnConvEnded (OnStartConvEnd); 
	}
	void OnStartConvEnd(){
		Singleton<UIDraggableCamera>.Instance.unfixcam ();
		ani.SetInteger ("state", (int)aniState.ontree);
		curEventState = UFOSTATE.appear;
		GameObject.Destroy (conv.gameObject);
		Callcallback ();
	}

}
