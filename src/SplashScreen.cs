/*
 * Immediately loads the scene at build index 1 when started.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour 
{	
	void Start () 
	{
		Application.LoadLevel(1);
	}
	
	void Update () 
	{
	}
}
