/*
 * Tests whether the GameHandler's drop point lies inside a screen rectangle spanning the Spade and
 * Diamond objects, after clearing its success flag.
 */
using UnityEngine;

public class FoundationMove : MonoBehaviour {
	public GameObject Spade;
	public GameObject Diamond;
	GameHandler gh;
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
	
	public bool DestMove()
	{
		gh= gameObject.GetComponent(typeof(GameHandler)) as GameHandler;
		sPos = Camera.main.WorldToScreenPoint(Spade.transform.position);
		dPos = Camera.main.WorldToScreenPoint(Diamond.transform.position);
		gh.success=false;
		// The box runs from Spade minus 2*valX to Diamond plus 2*valX; for example, with Spade at
		// x 300, Diamond at 700 and valX 50, x must be between 200 and 800.
		if(gh.endPos.x > sPos.x-2*valX && gh.endPos.x < dPos.x+2*valX)
		{
			if(gh.endPos.y > sPos.y-2*valY && gh.endPos.y < dPos.y+2*valY)
			{
				return true;
			}
			return false;
		}
		
		return false;
	}
}
