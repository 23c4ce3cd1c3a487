using UnityEngine;

public class ScoreDisplayDT : MonoBehaviour {
	public static state1 curState;
	public static bool setting_flag;
	public static bool customized_flag;
	public bool chooseToLoose;
	public bool ctlWin;
	public bool win;
}
