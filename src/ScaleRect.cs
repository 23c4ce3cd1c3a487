/*
 * Scales a rect from a 480 by 320 layout to the current screen and also keeps it in returnRect; at
 * a screen width of 960, x 100 becomes 200.
 */
using UnityEngine;

public class ScaleRect : MonoBehaviour {
	public static Rect returnRect;
	
	public static float customWidth = 480;
	public static float customHeight = 320;
	
	public static Rect scaledRect(float x, float y, float width, float height) {

		x = (x*Screen.width)/customWidth;
		y = (y*Screen.height)/customHeight;
		width = (width*Screen.width)/customWidth;
		height = (height*Screen.height)/customHeight;
		
		returnRect = new Rect(x, y, width, height);
		return returnRect;
	}
}
