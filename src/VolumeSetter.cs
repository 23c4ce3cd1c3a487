using UnityEngine;

public class VolumeSetter : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame, so stored volumes apply as soon as they change; each named object must
		// exist and carry an AudioSource.
		GameObject.Find("CardFlip").audio.volume = PlayerPrefs.GetFloat("soundValue");
		GameObject.Find("PlayerObj").audio.volume = PlayerPrefs.GetFloat("musicValue");
		GameObject.Find("WinAudio").audio.volume = PlayerPrefs.GetFloat("musicValue");
		GameObject.Find("LoseAudio").audio.volume = PlayerPrefs.GetFloat("musicValue");
	}
}
