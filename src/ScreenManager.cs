/*
 * At Awake, keeps the device from sleeping and sets the main orthographic camera size from the
 * screen aspect ratio. It also offers helpers that give the screen size in world units and the
 * playfield width in pixels.
 */
using UnityEngine;
public class ScreenManager : Singleton<ScreenManager> {
	public Transform blackLeft;
	public Transform blackRight;

	// Use this for initialization
	void  Awake()
	{
		Screen.sleepTimeout=SleepTimeout.NeverSleep;

		float oldCamerasize = Camera.main.orthographicSize / 1.6f;	//본계산에는 3을 반으로 나눈 1.5를 씀
		oldCamerasize = 3.125f;//5라고 더 키우면 디버그에 그리드 먼저 덧입혀져서 안보임
		// The size scales with height over width. On a 1080x1920 screen it is 3.125*1920/1080 ≈
		// 5.56; wider screens come out smaller and are raised to the 4.2 floor below.
		Camera.main.orthographicSize = oldCamerasize
			*(float)Screen.height/(float)Screen.width;
		
		if(Camera.main.orthographicSize<4.2)
			Camera.main.orthographicSize=4.2f;
	}
	


	#region 오브젝트 크기 조절
	public Vector3 ScreenSizeToWorldSizeLeftTop()
	{
		Camera gameCamera = Camera.main;
		return (gameCamera.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height)))-
				(gameCamera.ScreenToWorldPoint(Vector2.zero));
	}

	#endregion
	#region 해상도에 따른 ui 이동 관련
	/// <summary>
	/// Returns the pixel distance between the two black border markers, capped at the screen width.
	/// </summary>
	public float getFieldWidthSize()
	{
		float x = Camera.main.WorldToScreenPoint(blackRight.position).x - 
			Camera.main.WorldToScreenPoint(blackLeft.position).x;
		if(Screen.width > x) return x;
		else return Screen.width;
	}
	#endregion
}
