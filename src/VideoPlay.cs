using UnityEngine;

public class VideoPlay : MonoBehaviour {
	
	bool playVid = false;

	void Awake () {
	}
	
	void Start () {
	}
	void Update () {
		Debug.Log(playVid);
		// Once set by a left click, playVid is never cleared, so the movie call repeats on every
		// later frame.
		if (Input.GetMouseButtonDown(0)){
		playVid=true;		
		}
		if (playVid==true){
		iPhoneUtils.PlayMovie ("CTL_I Phone.mp4", Color.black, iPhoneMovieControlMode.Hidden);
		}
	}
	void OnGUI(){
	}
}
