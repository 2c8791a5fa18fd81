/*
 * Runs once in Awake: hides the cursor and sets the camera's viewport rect so the drawn area keeps
 * TargetAspectRatio, with bars either at the sides or at the top and bottom.
 */
using UnityEngine;

public class CameraAspectRatio : MonoBehaviour {
	
	public Camera Camera;
	
	public Vector2 TargetAspectRatio = new Vector2(16, 9);
	
	// Use this for initialization
	void Awake ()
	{
		Camera = gameObject.GetComponent(typeof(Camera)) as Camera;
		
		Screen.showCursor = false;
		
		int width = Screen.width;
		int height = Screen.height;
		
		float adjustedHeight = width * (TargetAspectRatio.y / TargetAspectRatio.x);
		float scaleWidth = 1;
		float scaleHeight = 1;
		float left = 0, top = 0;
		float sizeX = 0, sizeY = 0;
		
		// Example for a 1920x1200 screen: adjustedHeight is 1920*9/16 = 1080, so scaleHeight is
		// 0.9 and top is 0.05, which gives equal bars above and below.
		scaleHeight = adjustedHeight / height;
		if (scaleHeight > 1)
		{
			float adjustedWidth = height * (TargetAspectRatio.x / TargetAspectRatio.y);
			scaleWidth = adjustedWidth / width;
			sizeX = (1 - scaleWidth) / 2.0f;
			sizeY = sizeX;
			left = sizeX;
			scaleHeight = 1;
		}
		else
		{
			sizeY = (1 - scaleHeight) / 2.0f;
			top = sizeY;
		}
		
		Rect setRect = new Rect(left, top, scaleWidth, scaleHeight);
		
		Camera.rect = setRect;
	}
}
