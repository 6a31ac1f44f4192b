/*
 * Shows a timed notice panel. Each Msg_ method sets the text, passes a color index to the
 * animator's "color" parameter and sets how many seconds the panel stays up. Update keeps the
 * panel shown while that countdown is above zero, hides it afterwards, and counts the countdown
 * down by frame time.
 */
using UnityEngine;
using UnityEngine.UI;
public class Notice : Singleton<Notice> {
	public Text text;
	public Image background;
	public GameObject panel;
	public Animator ani;
	public void Msg_Red(string str)
	{
		panel.SetActive(true);
		text.text = str;
		ani.SetInteger("color",2);
		visible= 1.5f;
	}
	public void Msg_Yellow(string str, float time)
	{
		panel.SetActive(true);
		text.text = str;
		ani.SetInteger("color",1);
		visible= time;
	}
	public void Msg_Green(string str)
	{
		panel.SetActive(true);
		text.text = str;
		ani.SetInteger("color",3);
		visible= 2;
	}
	public void Msg_Yellow(string str)
	{
		panel.SetActive(true);
		text.text = str;
		ani.SetInteger("color",1);
		visible= 1.5f;
	}
	public void Msg_Black(string str)
	{
		panel.SetActive(true);
		text.text = str;
		ani.SetInteger("color",0);
		visible= 1.5f;
	}
	
	float visible = 0;
	int cur = 0;
	// Update is called once per frame
	void Update () {
		if(visible > 0)
		{
			panel.SetActive(true);
		}
		else
		{
			panel.SetActive(false);
		}
        visible -= Time.deltaTime;
	}
}
