/*
 * Singleton that sets the text of one UI label for debug output.
 */
using UnityEngine;
using UnityEngine.UI;
public class myDebug : Singleton<myDebug> {
	public Text label;
	public void setLabel(string str)
	{
		label.text = str;
	}
}
