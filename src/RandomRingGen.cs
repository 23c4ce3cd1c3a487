/*
 * Shows one blinking touch button at a random spot over a column whose CardGen top count is under
 * 7, or in a band near the top of the screen when none qualifies. Pressing it sets
 * GameHandler.proceed to false, sets callTheFn on AutoMove, rolls a new column and disables this
 * component, so OnGUI stops until it is enabled again.
 */
using UnityEngine;

public class RandomRingGen : MonoBehaviour {
	public GUIStyle newStyle;
	public Texture2D touchButton;
	public GameObject obj1;
	private bool isPlaced;
	private int x;
	private GameHandler gh;
	private int xPos;
	private int yPos;
	void Start () {
		// Integer Random.Range excludes its upper bound, so x starts at 1 to 6 and column 7 is
		// reached only through the fallbacks.
		x = Random.Range(1,7);
		isPlaced = false;
		gh = gameObject.GetComponent<GameHandler>();
		xPos = 0;
		yPos = 0;
	}
	
	void Update () {
	
	}
	void OnGUI()
	{
		if(x == 1 && !isPlaced)
		{
			CardGen obj3 = obj1.GetComponent<CardGen>();
			if(obj3.i1Top < 7)
			{
				isPlaced = true;
				xPos = Random.Range(70,115);
				yPos = Random.Range(400,500);
			}
			else
			{
				// A full column rerolls only among later columns, and the checks run in order
				// within one call, so the search moves right and settles in the same call: x 2
				// with i2Top 7 rerolls to 3 to 6.
				x = Random.Range(2,7);
			}
		}
		if(x == 2 && !isPlaced)
		{
			CardGen obj3 = obj1.GetComponent<CardGen>();
			if(obj3.i2Top < 7)
			{
				isPlaced = true;
				xPos = Random.Range(210,230);
				yPos = Random.Range(400,500);
			}
			else
			{
				x =Random.Range(3,7);
			}
		}
		if(x == 3 && !isPlaced)
		{
			CardGen obj3 = obj1.GetComponent<CardGen>();
			if(obj3.i3Top < 7)
			{
				isPlaced = true;
				xPos = Random.Range(320,350);
				yPos = Random.Range(400,500);
			}
			else
			{
				x =Random.Range(4,7);
			}
		}
		if(x == 4 && !isPlaced)
		{
			CardGen obj3 = obj1.GetComponent<CardGen>();
			if(obj3.i4Top < 7)
			{
				isPlaced = true;
				xPos = Random.Range(415,470);
				yPos = Random.Range(400,500);
			}
			else
			{
				x =Random.Range(5,7);
			}
		}
		if(x == 5 && !isPlaced)
		{
			CardGen obj3 = obj1.GetComponent<CardGen>();
			if(obj3.i5Top < 7)
			{
				isPlaced = true;
				xPos = Random.Range(525,565);
				yPos = Random.Range(400,500);
			}
			else
			{
				// Random.Range(6,7) always returns 6.
				x =Random.Range(6,7);
			}
		}
		if(x == 6 && !isPlaced)
		{
			CardGen obj3 = obj1.GetComponent<CardGen>();
			if(obj3.i6Top < 7)
			{
				isPlaced = true;
				xPos = Random.Range(640,665);
				yPos = Random.Range(400,500);
			}
			else
			{
				x =7;
			}
		}
		if(x == 7 && !isPlaced)
		{
			CardGen obj3 = obj1.GetComponent<CardGen>();
			if(obj3.i7Top < 7)
			{
				isPlaced = true;
				xPos = Random.Range(760,810);
				yPos = Random.Range(400,500);
			}
		}
		if(!isPlaced)
		{
			isPlaced = true;
			xPos = Random.Range(300,340);
			yPos = Random.Range(50,90);
		}
		if(isPlaced)
		{
			// The texture is drawn only while the rounded-up time is even, so it blinks each
			// second, while the button stays clickable throughout.
			if(Mathf.CeilToInt(Time.time)%2 == 0){
				GUI.DrawTexture(new Rect(xPos,yPos,80,80), touchButton);
			}
			if(GUI.Button(new Rect(xPos,yPos,80,80),string.Empty,newStyle))
			{
				gh.proceed = false;
				AutoMove a1 = gameObject.GetComponent<AutoMove>();
				a1.callTheFn = true;
				x = Random.Range(1,7);
				isPlaced = false;
				enabled = false;
			}
		}
	}
}
