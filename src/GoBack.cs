using UnityEngine;

public class GoBack : MonoBehaviour {
	public bool winlose_flag;
}
