using UnityEngine;
using System.Collections;

public class SignalLight : MonoBehaviour {
	private Light chklight;
	public float minwait;
	public float maxwait;
	// Use this for initialization
	void Start () {
		chklight=GetComponent<Light>();
		StartCoroutine (flashlight());
	
	}

	/// <summary>
	/// Toggles the light forever, each gap a random length between minwait and maxwait seconds.
	/// </summary>
	IEnumerator flashlight(){
		while (true) {
			yield return new WaitForSeconds(Random.Range(minwait,maxwait));
			chklight.enabled=!chklight.enabled;
		} 
		}
	// Update is called once per frame
	void Update () {
	
	}
}
