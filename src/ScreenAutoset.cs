/*
 * Sets a fullscreen resolution derived from a 720x1280 design size, widened or heightened to match
 * the display's aspect ratio, on Awake and again when the app resumes. The size is computed once
 * into the scale fields and reused on later calls.
 */
using UnityEngine;

public class ScreenAutoset : MonoBehaviour {

	int scaleWidth = 0;
	int scaleHeight = 0;
	void Awake ()
	{
		setDesignContentScale();
	}
	
	/// <summary>
	/// 设置设计窗口
	/// </summary>
	public void setDesignContentScale()
	{
		if(scaleWidth==0 && scaleHeight==0)
		{
			int nativeScreenWidth  = Screen.currentResolution.width;
			int nativeScreenHeight = Screen.currentResolution.height;
			int designScreenWidth  = 720;
			int designScreenHeight = 1280;
			//宽高比
			float designAspectRatio = designScreenWidth/(float)designScreenHeight;
			float nativeAspectRatio = nativeScreenWidth/(float)nativeScreenHeight;
			if(designAspectRatio < nativeAspectRatio) {
				designScreenWidth = Mathf.FloorToInt( designScreenHeight * nativeAspectRatio );
			}else if (designAspectRatio > nativeAspectRatio) {
				// Example: a 1080x2160 display has aspect 0.5, below 0.5625, so height becomes
				// 720/0.5=1440.
				designScreenHeight = Mathf.FloorToInt( designScreenWidth / nativeAspectRatio);
			}
			
			float designNativeRatio = designScreenWidth/(float)nativeScreenWidth;
			// Scale stays zero, and no resolution is set, unless the design width is below the
			// native width.
			if(designNativeRatio < 1f)
			{
				scaleWidth = designScreenWidth;
				scaleHeight = designScreenHeight;
			}
		}
		
		if(scaleWidth>0 && scaleHeight>0)
		{
			// Each call flips the width's parity, so 720 becomes 721, then 720 on the next call.
			if(scaleWidth%2==0)
			{
				scaleWidth += 1;
			}
			else
			{
				scaleWidth -= 1;
			}
			Screen.SetResolution(scaleWidth, scaleHeight, true);
		}
	}
	
	void OnApplicationPause(bool paused)
	{
		if(paused)
		{
		}
		else
		{
			setDesignContentScale();
		}
    }
}
