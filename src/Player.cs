using UnityEngine;
using System;

public partial class Player : MonoBehaviour
{
  private bool drag     = true;
  private bool mulDrag  = true;// drag multiple cards
  public Vector2 curPos;
  private float a = 1f;
  private float b = 0.01f; //Initial z-axis height for the Stock (card pile)

  private float aa = 0.01f;
   

 
  public Vector3 prevPos;
  
  public Vector3 endPos;
  
  public Vector3 startPos;
  
  public Vector3 tPos;
  public Vector3 pos1;
  public Vector3 pos2;
  public Vector3 pos3;
 
  public Vector3 lastPos;
  
  public Vector3 tempPos;
  
  private Vector3 pPos;
  
  private Vector3 dPos;
  
  public Vector3 initPos;
 
  public Vector3 objPos;
  private bool success;
  public GUIStyle myStyle;
  public GUIStyle scoreStyle;
  private bool lp;
  private bool np;
  private bool xp;
  private bool yp;
  private bool kingMove;
  private bool kingToEmpty;
  private bool kingTop;
  private bool noCheck;
  private bool typeCheck;
  private Ray r;
  private RaycastHit h; 
  private Ray lpr;
  private RaycastHit lph;
  
  public static float valX;
  public static float valY;
  
  public int v1 = -1; // cards from left (1st) 
  public int v2 = -1; //  cards from left (2nd)
  public int v3 = -1; //  cards from left (3rd)
  public int v4 = -1; //  cards from left (4th)
  public int v5 = -1; //  cards from left (5th)
  public int v6 = -1; //  cards from left (6th)
  public int v7 = -1; //  cards from left (7th)
  
  
  public GameObject lastObj; // last checked object
  
  public GameObject FaceUpDeck;
  
  public int tempNo;
  
  private int noc  = 0; // number of cards checked  - 1  ( 0 means 1 card)
  private int stockReset = 0; //  number of times the card pile (Stock) has been built at the end.
  private int pno;// prev click object number
  private int eno;// current click object number
  private int topVal; // top value of cards
  public Vector3[] fudDetails;  // array to store every data of cards put on Face Up Deck 
  public int fudTop;    // top of the face up spot
  
  public GameObject[] gos;
  public CardProperty hitObj;
  public CardProperty hObj;
  public CardProperty lastObjProp;
  public CardProperty trrProp;
  
  private int sd;
  private int hd;
  private int cd;
  private int dd;
  
  private GameObject temp;
  private GameObject tr;
  private GameObject trr;
  public GameObject obj2;
  private GameObject obj4;
  public CardGen obj3;  // Component is called obj3
  
  public GameObject Spade; private bool spadeFlag = true; private bool spadeEmpty = true;
  public GameObject Heart; private bool heartFlag = true; private bool heartEmpty = true;
  public GameObject Club; private bool clubFlag = true; private bool clubEmpty = true;
  public GameObject Diamond; private bool diamondFlag = true; private bool diamondEmpty = true;
  
  public Vector3 spadePos;
  public Vector3 heartPos;
  public Vector3 clubPos;
  public Vector3 diamondPos;
  
  private bool foundationMove = false;
  
  // variables for timer :
 
  public float lastMoveTime = 0.0f;
  public float firstMoveTime = 0.0f;
  private bool lastMoveFlag = true;
  private bool firstMoveFlag = true;
  private bool gameOver = false;
  private string timeDisplay;
 
  // scoring ability
  
  public int score;
  

  
  void Start()
  {
    	// obj2 must be assigned and carry a CardGen component before Start runs, or obj3 stays
    	// null and every later use of it fails.
    	obj3 = obj2.GetComponent<CardGen>();
	
	// Vector3 fields already start at zero, so this only makes the starting offset explicit.
	dPos.x = 0.0f;
	dPos.y = 0.0f;
	dPos.z = 0.0f;
	
	// score is public, so this overrides any value set in the Inspector and each new game starts
	// at 0.
	score = 0;
	
	// Set to an empty string so the timer text is never null before the first move is timed.
	timeDisplay = String.Empty;
    
    /* 
     * find the unscaled size of each card on the grid.
     */
    
    valX = 0.046f * Screen.width;
	// Card size is a fixed fraction of the screen, so on a 1920x1080 screen valX is 88.32 and valY
	// is 89.64. Both are static, so every Player shares the last values set, and they are only
	// computed here, not when the screen is resized.
	valY = 0.083f * Screen.height;
	
	// Logs the screen size the card sizes were derived from.
	print("width : " + Screen.width); print("height : " + Screen.height);
	
  }
}
