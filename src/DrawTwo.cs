using UnityEngine;

public class DrawTwo : MonoBehaviour {
	public bool gameOver;
	public Vector3 endPos;
	public bool proceed;
	public bool success;
	public GameObject curCard;
	public int spadeCards;
	public int heartCards;
	public int clubCards;
	public int diamondCards;
	public Vector3 spadePosition;
	public Vector3 heartPosition;
	public Vector3 clubPosition;
	public Vector3 diamondPosition;
	public int score;
	public float firstMoveTime;
	public float lastMoveTime;
	public bool firstMoveFlag;
	public bool lastMoveFlag;
	public bool CTL;
	public bool noMoves;
	public bool autoMoveBeginning;
	public GameObject theCurrentCard;
	public GameObject myNextMoveCard;
	public bool spadeEmpty = true;
	public bool heartEmpty = true;
	public bool clubEmpty = true;
	public bool diamondEmpty = true;
	public bool spadeFlag = true;
	public bool heartFlag = true;
	public bool clubFlag = true;
	public bool diamondFlag = true;
	public bool test;
}
