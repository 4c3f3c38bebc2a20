using UnityEngine;

public class rainAct : MonoBehaviour {
	public GameObject rain;

	// Use this for initialization
	void Start () {
		rain.SetActive (false);
	}

	// Update is called once per frame
	void Update () {	
	}

	public void OnTriggerEnter(Collider col) {
		// Exact, case-sensitive tag match; once on, nothing here turns rain off.
		if (col.tag == "tar") {
			rain.SetActive (true);
		}
	}
}
