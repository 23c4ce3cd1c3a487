using UnityEngine;

public class logo : MonoBehaviour 
{
	public Texture2D logo1;
	// Use this for initialization
	void Start () 
	{
		// A repeat rate of 0 means next_level runs once, after 4 seconds.
		InvokeRepeating ("next_level",4f,0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void next_level()
	{
		Application.LoadLevel ("menu");
	}
	
	void OnGUI()
	{
		// Drawn each GUI pass, scaled through ScaleRect.
		GUI.DrawTexture(ScaleRect.scaledRect(90,10,300,300), logo1);
	}
	
}
