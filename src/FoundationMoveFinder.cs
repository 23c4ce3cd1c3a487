using UnityEngine;

/// <summary>
/// Holds two scene objects and card and game references but has no logic yet.
/// </summary>
public class FoundationMoveFinder : MonoBehaviour {
	public GameObject obj1;
	public GameObject obj2;
	CardGen cg;
	GameHandler gh;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
