/*
 * Checks each of the four suit slots by casting a ray through the slot's own screen position. The
 * GameHandler's matching empty flag is set true only when the first collider hit carries the
 * slot's own name.
 */
using UnityEngine;

public class FoundationHandler : MonoBehaviour {
	GameHandler gh;
	public GameObject Spade;
	public GameObject Heart;
	public GameObject Club;
	public GameObject Diamond;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Always returns true; the results are left in the GameHandler's spadeEmpty, heartEmpty,
	/// clubEmpty and diamondEmpty fields.
	/// </summary>
	public bool FoundationEmpty()
	{
		gh = gameObject.GetComponent(typeof(GameHandler)) as GameHandler;
		print ("hi1");
		Vector3 screenPosS = Camera.main.WorldToScreenPoint(Spade.transform.position);
		Ray RayS = Camera.main.ScreenPointToRay(screenPosS);
		RaycastHit hS;
		// Anything nearer along the ray, such as a card lying on the slot, is hit first and fails
		// the name check. A miss, which includes a slot whose collider is disabled, also leaves
		// the flag false.
		if (Physics.Raycast (RayS, out hS))
		{
			if(hS.collider.name== "Spade")
			{
				gh.spadeEmpty= true;
			}
			else
			{
				gh.spadeEmpty= false;
			}
			
		}
		else
		{
			gh.spadeEmpty= false;
		}
		
		Vector3 screenPosH = Camera.main.WorldToScreenPoint(Heart.transform.position);
		Ray RayH = Camera.main.ScreenPointToRay(screenPosH);
		RaycastHit hH;
		if (Physics.Raycast (RayH, out hH))
		{
			if(hH.collider.name== "Heart")
			{
				gh.heartEmpty= true;
			}
			else
			{
				gh.heartEmpty= false;
			}
			
		}
		else
		{
			gh.heartEmpty= false;
		}
		
		Vector3 screenPosC = Camera.main.WorldToScreenPoint(Club.transform.position);
		Ray RayC = Camera.main.ScreenPointToRay(screenPosC);
		RaycastHit hC;
		if (Physics.Raycast (RayC, out hC))
		{
			if(hC.collider.name== "Club")
			{
				gh.clubEmpty= true;
			}
			else
			{
				gh.clubEmpty= false;
			}
			
		}
		else
		{
			gh.clubEmpty= false;
		}
		
		Vector3 screenPosD = Camera.main.WorldToScreenPoint(Diamond.transform.position);
		Ray RayD = Camera.main.ScreenPointToRay(screenPosD);
		RaycastHit hD;
		if (Physics.Raycast (RayD, out hD))
		{
			if(hD.collider.name== "Diamond")
			{
				gh.diamondEmpty= true;
			}
			else
			{
				gh.diamondEmpty= false;
			}
		}
		else
		{
			gh.diamondEmpty= false;
		}
		print("S : "+ gh.spadeEmpty);
		print ("H : "+ gh.heartEmpty);
		print ("C : "+ gh.clubEmpty);
		print ("D : "+ gh.diamondEmpty);
		return true;
	}
}
