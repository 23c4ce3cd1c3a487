using UnityEngine;

public class FontControl : MonoBehaviour {
}
