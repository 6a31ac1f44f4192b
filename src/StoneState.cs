/*
 * Stores a state per stone id in a Hashtable, counts the stones in the prince state, and shows or
 * hides the adults objects. Both init and stoneStateChange call every registered callback after
 * updating the table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class StoneState : Singleton<StoneState> {

	public Hashtable stoneStates;	//각 돌의 상태..
	
	private List<callback.callbackVoid> onStoneStateChange = new List<callback.callbackVoid>();

	public GameObject[] adults;
	/// <summary>
	/// A null table becomes stone1 to stone6 in state none; the parameter shadows the field, so the
	/// assignment below needs this.
	/// </summary>
	public void init(Hashtable stoneStates)
	{
		//돌의 상태정보를 불러옴
		if(stoneStates == null)
		{
			stoneStates = new Hashtable ();
			stoneStates.Add("stone1",stoneState.STONESTATE.none);
			stoneStates.Add("stone2",stoneState.STONESTATE.none);
			stoneStates.Add("stone3",stoneState.STONESTATE.none);
			stoneStates.Add("stone4",stoneState.STONESTATE.none);
			stoneStates.Add("stone5",stoneState.STONESTATE.none);
			stoneStates.Add("stone6",stoneState.STONESTATE.none);
		}

		this.stoneStates = stoneStates;
		foreach(callback.callbackVoid call in onStoneStateChange)
		{
			call();
		}
	}
	public int getPrinceGemAmount()
	{
		//얻은 프린스젬의 갯수를 계산
		int amount = 0;
		foreach(string id in stoneStates.Keys)
		{
			// The count is the number of stones whose value is prince.
			if((stoneState.STONESTATE)stoneStates[id] == stoneState.STONESTATE.prince)
				amount++;
		}
		return amount;
	}
	public void killAllAdult()
	{
		foreach(GameObject go in adults)
		{
			go.SetActive(false);
		}
	}
	public void aliveAllAdult()
	{
		foreach(GameObject go in adults)
		{
			go.SetActive(true);
		}
	}
	public void addOnStoneStateChange(callback.callbackVoid callback)
	{
		onStoneStateChange.Add(callback);
	}
	public void stoneStateChange(string name, stoneState.STONESTATE state)
	{
		// A name with no entry is added as a new key.
		stoneStates[name] = state;
		foreach(callback.callbackVoid call in onStoneStateChange)
		{
			call();
		}
	}
	public stoneState.STONESTATE getStoneState(string name)
	{
		// A name with no entry unboxes null and throws NullReferenceException.
		return (stoneState.STONESTATE)stoneStates[name];
	}
}
