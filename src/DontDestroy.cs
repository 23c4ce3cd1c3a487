/*
 * Keeps its game object alive across scene loads, set in Awake.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
	}
	
	void Awake () {
		DontDestroyOnLoad (transform.gameObject);
	}
}
