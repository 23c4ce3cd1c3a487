/*
 * Tests whether the DrawThree component's drop point lies inside a screen rectangle spanning the
 * Spade and Diamond objects, after clearing its success flag.
 */
using UnityEngine;

public class FoundationMoveDT : MonoBehaviour {
	public GameObject Spade;
	public GameObject Diamond;
	DrawThree dt;
	Vector3 sPos;
	Vector3 dPos;
	float valX;
	float valY;

	// Use this for initialization
	void Start ()
	{
		valX = 0.046f * Screen.width;
		valY = 0.083f * Screen.height;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public bool DestMoveDT()
	{
		dt= gameObject.GetComponent(typeof(DrawThree)) as DrawThree;
		sPos = Camera.main.WorldToScreenPoint(Spade.transform.position);
		dPos = Camera.main.WorldToScreenPoint(Diamond.transform.position);
		dt.success=false;
		// For y, with Spade at 500, Diamond at 500 and valY 60, the drop must land strictly
		// between 380 and 620 pixels.
		if(dt.endPos.x > sPos.x-2*valX && dt.endPos.x < dPos.x+2*valX)
		{
			if(dt.endPos.y > sPos.y-2*valY && dt.endPos.y < dPos.y+2*valY)
			{
				return true;
			}
			return false;
		}
		
		return false;
	}
}
