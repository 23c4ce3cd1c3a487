using UnityEngine;

public class AutoMove : MonoBehaviour {
	public bool callTheFn;
	public bool tableauMove;
}
