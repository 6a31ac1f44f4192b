/*
 * Opens a message dialog with an image after closing every other panel through PanelManager; close
 * hides it and clears the text.
 */
using UnityEngine;
using UnityEngine.UI;
public class panel_dialog : Singleton<panel_dialog> {
	public Text text;
	public GameObject panel;
	public Image img;
	public void open(string msg, Sprite im)
	{
		img.sprite = im;
		Singleton<PanelManager>.Instance.SetActiveAllPanel(false);
		text.text = msg;
		panel.SetActive(true);
	}
	public void close()
	{
		panel.SetActive(false);
		text.text = string.Empty;
	}
}
