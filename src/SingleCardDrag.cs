using UnityEngine;

public class SingleCardDrag : MonoBehaviour
{
	public Player obj1;
	public GameObject obj2;
	public CardGen obj3;
	Vector3 pos1;
	Vector3 pos2;
	Vector3 pos3;
	Vector3 pos4;
	Vector3 pos5;
	Vector3 pos6;
	Vector3 pos7;

	// Use this for initialization
	void Start ()
	{
		obj3 = obj2.GetComponent<CardGen> ();
		obj1 = gameObject.GetComponent<Player> ();
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
