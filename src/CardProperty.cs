/*
 * Holds each card's no, toc, visibility, rno, and its initial and current position, tag, collider,
 * column and row.
 */
using UnityEngine;

public class CardProperty : MonoBehaviour {
	public int no;
	public char toc;
	public bool visible;
	public int rno;
	public Vector3 initialPosition;
	public string initialTag;
	public bool initialCollider;
	public int initialColumn;
	public int initialRow;
	public int currentColumn;
	public int currentRow;
	public Vector3 currentPosition;
	public string currentTag;
	public bool currentCollider;
}
