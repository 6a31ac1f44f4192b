using UnityEngine;
using System.Collections;
using System.IO;

public class ShareManager : Singleton<ShareManager> {
	

	private callback.callbackBool OnShared2;

	void Start () {
		
	}

	public void ShareApp () {
		if(Application.platform == RuntimePlatform.Android)
		{
			
			if(Application.systemLanguage == SystemLanguage.Korean && NativeShare.TargetExists("com.kakao.talk")){
				Texture2D t = Resources.Load<Texture2D>("Textures/imgads_kor");
				string p = Path.Combine(Application.temporaryCachePath, "adsimg_kor.png");
				File.WriteAllBytes(p, t.EncodeToPNG());
				
				new NativeShare()
				.AddFile(p)
				.SetSubject(Singleton<Tree>.Instance.CurHeight+"Km")
				.SetText(Singleton<Tree>.Instance.CurHeight+"Km")
				.SetTarget("com.kakao.talk")
				.Share();
			}else{
				Texture2D t = Resources.Load<Texture2D>("Textures/imgads_en");
				string p = Path.Combine(Application.temporaryCachePath, "adsimgads_en.png");
				File.WriteAllBytes(p, t.EncodeToPNG());
				new NativeShare()
				.AddFile(p)
				.Share();
			}
		}else{
            
		}
	}

	public void ShareImage(string filepath_img,callback.callbackBool callback)
	{
		OnShared2 = callback;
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

    private System.Collections.IEnumerator shareapp2()
	{
		yield return new WaitForSeconds(0.2f);
		OnShared2(true);
	}
}
