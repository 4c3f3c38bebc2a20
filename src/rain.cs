using UnityEngine;

public class rain : MonoBehaviour {
	public GameObject rainchk;
	void Start () {
		rainchk.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Turns the rain on when a "tar" collider enters; nothing here turns it off.
	/// </summary>
	public void OnTriggerEnter(Collider col){
		if (col.tag == "tar") {
			rainchk.SetActive(true);
				}
			}
}
