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
		float abc = 1;
		float def = 1;
		float left = 0, top = 0;
		float sizeX = 0, sizeY = 0;
		
		def = adjustedHeight / height;
		if (def > 1)
		{
			float abcdef = height * (TargetAspectRatio.x / TargetAspectRatio.y);
			abc = abcdef / width;
			sizeX = (1 - abc) / 2.0f;
			sizeY = sizeX;
			left = sizeX;
			def = 1;
		}
		else
		{
			sizeY = (1 - def) / 2.0f;
			top = sizeY;
		}
		
		Rect setRect = new Rect(left, top, abc, def);
		
		Camera.rect = setRect;
	}
}
