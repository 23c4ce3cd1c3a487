/*
 * Empty MonoBehaviour: its Start and Update callbacks do nothing.
 */
using UnityEngine;

public class VolumeMenu : MonoBehaviour {

	void Start () {
	}

	void Update () {
	}
}
