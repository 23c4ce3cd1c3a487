/*
 * Shows a blinking touch target over a randomly chosen card column and, when it is tapped, hands
 * control to AutoMoveDT and switches itself off. OnGUI tries columns from x rightward and takes
 * the first whose CardGen top count is below 7, and that position is kept until the tap.
 */
using UnityEngine;

public class RandomRingGenDT : MonoBehaviour {

	public GUIStyle newStyle;
	public Texture2D touchButton;
	public GameObject obj1;
	
	private bool isPlaced;
	/// <summary>
	/// Candidate column, 1 to 6 from Random.Range's exclusive upper bound; 7 is reached only by
	/// falling through from column 6.
	/// </summary>
	private int x;
	private int myVar;
	private DrawThree dt;
	
	private int xPos;
	private int yPos;

	// Use this for initialization
	void Start () {
		x = Random.Range(1, 7);
		isPlaced = false;
		dt  = gameObject.GetComponent<DrawThree>();
		xPos = 0;
		yPos = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI () {
		if(x == 1 && !isPlaced) {
			CardGen cardGen = obj1.GetComponent<CardGen>();
			// A column with a top count of 7 or more rerolls x to a later column, so the following
			// blocks in this same pass try again; the position is random within that column's
			// screen band.
			if(cardGen.i1Top < 7) {
				isPlaced = true;				
				xPos = Random.Range(70,115);
				yPos = Random.Range(400,500);
			} else {
				x = Random.Range(2, 7);
			}
		}
		
		if(x == 2 && !isPlaced) {
			CardGen cardGen = obj1.GetComponent<CardGen>();
			if(cardGen.i2Top < 7) {
				isPlaced = true;
				xPos = Random.Range(210,230);
				yPos = Random.Range(400,500);
			} else {
				x = Random.Range(3, 7);
			}
		}	
		
		if(x == 3 && !isPlaced) {
			CardGen cardGen = obj1.GetComponent<CardGen>();
			if(cardGen.i3Top < 7) {
				isPlaced = true;
				xPos = Random.Range(320,350);
				yPos = Random.Range(400,500);
			} else {
				x = Random.Range(4, 7);
			}
		}	
		
		if(x == 4 && !isPlaced) {
			CardGen cardGen = obj1.GetComponent<CardGen>();
			if(cardGen.i4Top < 7) {
				isPlaced = true;
				xPos = Random.Range(415,470);
				yPos = Random.Range(400,500);
			} else {
				x = Random.Range(5, 7);
			}
		}	
		
		if(x == 5 && !isPlaced) {
			CardGen cardGen = obj1.GetComponent<CardGen>();
			if(cardGen.i5Top < 7) {
				isPlaced = true;
				xPos = Random.Range(525,565);
				yPos = Random.Range(400,500);
			} else {
				x = Random.Range(6, 7);
			}
		}	
		
		if(x == 6 && !isPlaced) {
			CardGen cardGen = obj1.GetComponent<CardGen>();
			if(cardGen.i6Top < 7) {
				isPlaced = true;
				xPos = Random.Range(640,665);
				yPos = Random.Range(400,500);
			} else {
				x = 7;
			}
		}	
		
		if(x == 7 && !isPlaced) {
			CardGen cardGen = obj1.GetComponent<CardGen>();
			if(cardGen.i7Top < 7) {
				isPlaced = true;
				xPos = Random.Range(760,810);
				yPos = Random.Range(400,500);
			}
		}
		
		// When every column tried is full, the target goes to a fixed band near the top of the
		// screen.
		if(!isPlaced) {
			isPlaced = true;
			xPos = Random.Range(335,340);
			yPos = Random.Range(50,90);
		}
		
		if(isPlaced) {
			// Drawn only when the rounded-up time is even, so the texture blinks on and off each
			// second.
			if(Mathf.CeilToInt(Time.time) % 2==0) {
				GUI.DrawTexture(new Rect(xPos,yPos,80,80),touchButton);	
			}
			// The invisible button on the same rect takes the tap: it stops DrawThree through
			// proceed, triggers AutoMoveDT, rerolls and clears placement for the next enable, then
			// disables this component.
			if(GUI.Button(new Rect(xPos,yPos,80,80),string.Empty,newStyle)) {
				dt.proceed = false;
				AutoMoveDT cC = gameObject.GetComponent<AutoMoveDT>();
				cC.callTheFn = true;
				x = Random.Range(1,7);
				isPlaced = false;
				this.enabled = false;
			}			
		}
		
		

	}
}
