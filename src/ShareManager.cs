/*
 * Shares either a bundled promo image or a given image file through NativeShare, aimed at
 * KakaoTalk when the system language is Korean and that app is installed. The tree's current
 * height followed by "Km" is used as subject and text on most paths. ShareApp acts only on
 * Android, while ShareImage shares on every platform and then hides every panel.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ShareManager : Singleton<ShareManager> {
	

	private callback.callbackBool OnShared;

	void Start () {
		
	}

	public void ShareApp () {
		if(Application.platform == RuntimePlatform.Android)
		{
			
			if(Application.systemLanguage == SystemLanguage.Korean && NativeShare.TargetExists("com.kakao.talk")){
				Texture2D texture = Resources.Load<Texture2D>("Textures/imgads_kor");
				string path = Path.Combine(Application.temporaryCachePath, "adsimg_kor.png");
				// EncodeToPNG needs a readable texture; the PNG is written to the temp cache so
				// NativeShare can attach it by path.
				File.WriteAllBytes(path, texture.EncodeToPNG());
				
				new NativeShare()
				.AddFile(path)
				.SetSubject(Singleton<Tree>.Instance.CurHeight+"Km")
				.SetText(Singleton<Tree>.Instance.CurHeight+"Km")
				.SetTarget("com.kakao.talk")
				.Share();
			}else{
				Texture2D texture = Resources.Load<Texture2D>("Textures/imgads_en");
				string path = Path.Combine(Application.temporaryCachePath, "adsimgads_en.png");
				File.WriteAllBytes(path, texture.EncodeToPNG());
				new NativeShare()
				.AddFile(path)
				.Share();
			}
		}else{
            
		}
	}

	public void ShareImage(string filepath_img,callback.callbackBool callback)
	{
		// Kept for reportShared, which waits 0.2 seconds and then reports success through it.
		OnShared = callback;
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Application.systemLanguage == SystemLanguage.Korean && NativeShare.TargetExists("com.kakao.talk")){
				new NativeShare()
				.AddFile(filepath_img)
				.SetTarget("com.kakao.talk")
				.Share();
			}else{
				new NativeShare()
				.AddFile(filepath_img)
				.SetSubject(Singleton<Tree>.Instance.CurHeight+"Km")
				.SetText(Singleton<Tree>.Instance.CurHeight+"Km")
				.Share();
			}
			
            
			
		}else{
            
			new NativeShare()
			.AddFile(filepath_img)
			.SetSubject(Singleton<Tree>.Instance.CurHeight+"Km")
			.SetText(Singleton<Tree>.Instance.CurHeight+"Km")
			.Share();
            
		}
		Singleton<PanelManager>.Instance.SetActiveAllPanel(false);
	}

    private System.Collections.IEnumerator reportShared()
	{
		yield return new WaitForSeconds(0.2f);
		OnShared(true);
	}
}
