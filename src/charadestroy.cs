/*
 * On a "dest" trigger, destMan runs after 0.1 seconds: it hides every character in the first
 * group, plays "barear" on barear, hides plan and sets GameManager.time true. A "dest1" trigger
 * does the same for the second group after 1 second.
 */
using UnityEngine;

public class charadestroy : MonoBehaviour {
	public GameObject barear;
	public  GameObject plan;

	public GameObject barear1;
	public  GameObject plan1;
	public GameObject[] character;
	
	public GameObject[] character1;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col){
		if (col.tag == "dest") {
			Invoke ("destMan",0.1f);
		}
		if (col.tag == "dest1") {
			Invoke ("destMan1", 1f);
		}
	}
	void destMan(){
		
		foreach(GameObject s1 in character){
			s1.SetActive(false);
		}
		// barear needs an Animation component holding a clip named "barear".
		barear.GetComponent<Animation> ().Play ("barear");
		plan.SetActive(false);
		GameManager.time=true;
	}
	void destMan1(){
		
		foreach(GameObject b in character1){
			b.SetActive(false);
		}
		barear1.GetComponent<Animation> ().Play ("barear");
		plan1.SetActive(false);
		GameManager.time=true;
	}
}
