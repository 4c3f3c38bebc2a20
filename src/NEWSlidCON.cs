using UnityEngine;

public class NEWSlidCON : MonoBehaviour {
	public GameObject S1;
	public GameObject S2;
	// Use this for initialization
	void Start () {
		S1.SetActive (true);
		S2.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	 
	}
	/// <summary>
	/// A "cubs" collider swaps S1 for S2 for 2.5 seconds, then chk swaps them back.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if (col.tag == "cubs") {
			S1.SetActive(false);
			S2.SetActive(true);
			Invoke("chk",2.5f);
		}
	}
	void chk(){
		S1.SetActive(true);
		S2.SetActive(false);
	}
}
