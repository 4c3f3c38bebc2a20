using UnityEngine;

public class Rotation : MonoBehaviour {
	public GameObject lockRotate;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns one degree about Z per frame, so spin speed follows frame rate.
		lockRotate.transform.Rotate (0, 0,1);
	}
}
