/*
 * Makes two groups of characters walk to Traincube. A "ChMove" trigger sets move, and half a
 * second later Charawalk switches group a's animators from Idel to Walk. "ChMove1" does the same
 * for character1 and a1. While a flag is set, Update turns each character to face Traincube and
 * moves it at 1 unit per second.
 */
using UnityEngine;

public class charaMoveTrain : MonoBehaviour {
	public GameObject Traincube;
	public GameObject imag;
	public GameObject[] character;
	public Animator[] a;
	bool move;
	
	public GameObject[] character1;
	public Animator[] a1;
	bool move1;
	// Use this for initialization
	void Start () {
		move=false;
		move1=false;
	}
	
	// Update is called once per frame
	void Update () {
		if (move == true) {
			foreach(GameObject b in character){
				b.transform.LookAt(Traincube.transform);
				// MoveTowards does not step past its target, so characters come to rest on
				// Traincube's position; nothing in this class clears the flags.
				b.transform.position = Vector3.MoveTowards (b.transform.position,Traincube.transform.position, 1 *  Time.deltaTime);
			}
		}
		if (move1 == true) {
			foreach(GameObject b in character1){
				b.transform.LookAt(Traincube.transform);
				b.transform.position = Vector3.MoveTowards (b.transform.position,Traincube.transform.position, 1 *  Time.deltaTime);
			}
		}

	
	}
	void OnTriggerEnter(Collider col){
		if (col.tag == "ChMove")
		{
			move=true;
			Invoke("Charawalk",0.5f);
		}
		if(col.tag == "ChMove1")
		{
			move1=true;
			Invoke("Charawalk1",0.5f);

		}
	}
	void Charawalk(){
		foreach(Animator s1 in a){
			// GameManager.time is set false here and set true again by charadestroy once the group
			// is hidden.
			GameManager.time=false;
			s1.SetBool ("Idel",false);
			s1.SetBool ("Walk",true);
		}
	}
	void Charawalk1(){
		foreach(Animator s1 in a1){
			GameManager.time=false;
			s1.SetBool ("Idel",false);
			s1.SetBool ("Walk",true);
		}
	}
}
