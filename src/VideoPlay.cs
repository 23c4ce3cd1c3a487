using UnityEngine;

public class VideoPlay : MonoBehaviour {
	
	bool playVid = false;

	void Awake () {
	}
	
	void Start () {
	}
	void Update () {
		Debug.Log(playVid);
		// Once set by a left click, playVid is cleared after the movie call, so the call runs once
		// per click.
		if (Input.GetMouseButtonDown(0)){
		playVid=true;		
		}
		if (playVid==true){
		iPhoneUtils.PlayMovie ("CTL_I Phone.mp4", Color.black, iPhoneMovieControlMode.Hidden);
		playVid=false;
		}
	}
	void OnGUI(){
	}
}
