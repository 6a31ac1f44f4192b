/*
 * Captures the screen into a sprite and a PNG in the temporary cache, then opens the screenshot
 * panel. Share sends that file and closes all panels if it succeeds. The capture control's body is
 * shown once the tree is taller than 10, either at Start or on a later growth event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class screenshot : MonoBehaviour {

	public Image img;
	public GameObject body;
	private Texture2D ss;
	private string filePath;

	// Use this for initialization
	void Start () {
		if(Tree.Instance.CurHeight>10)
		{
			body.SetActive(true);
		}
		Tree.Instance.addOnGrowUp(OnGrowUp);
	}
	void OnGrowUp(int height)
	{
		if(height>10)
		{
			body.SetActive(true);
		}
	}
	
	public void Shot () {
		StartCoroutine ("TakeSS");
	}
	IEnumerator TakeSS()
	{
		// Pixels are read only after the end of the frame, once the full image has been rendered.
		yield return new WaitForEndOfFrame ();

		// Destroys the previous sprite and texture before new ones are created.
		if (ss != null) { Destroy (img.sprite); Destroy (ss); }
		ss = new Texture2D (Screen.width,Screen.height, TextureFormat.RGB24,false);
		ss.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
		ss.Apply ();

		img.sprite = Sprite.Create (ss, new Rect(0, 0, ss.width, ss.height), new Vector2(0.5f, 0.5f));
		img.preserveAspect = true;

		// Save the screenshot to a temporary file
		filePath = Path.Combine(Application.temporaryCachePath, "shared img.png");
		// The same file name is used every time, so each capture overwrites the last. filePath
		// stays null until the first capture.
		File.WriteAllBytes(filePath, ss.EncodeToPNG());

		PanelManager.Instance.openScreenShot();
	}
	public void Share()
	{
		ShareManager.Instance.ShareImage(filePath, callbackshare);	}

	void callbackshare(bool result)
	{
		if(result)
		{
			Destroy (ss);
			PanelManager.Instance.SetActiveAllPanel(false);
		}
	}
}
