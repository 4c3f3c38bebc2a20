/*
 * Trigger handler on the train. A "ChMove" collider sets the static moveT, swaps Train1 for Train2
 * and switches the view from cam1 to cam2. "ChMove1" only sets moveT1. "image1" shows imag, and
 * image1 hides it 1.5 seconds later. Start clears both flags and begins on cam1.
 */
using UnityEngine;

public class TrainSetting : MonoBehaviour {

	public GameObject imag;
	public GameObject Train1, Train2;
	public GameObject[] character;
	public Animator[] a;
	public static bool moveT;
	
	public GameObject[] character1;
	public Animator[] a1;
	public static bool moveT1;
	public Camera cam1;
	public Camera cam2;
	// Use this for initialization
	void Start () {
		cam1.enabled = true;
		cam2.enabled = false;
		moveT = false;
		moveT1 = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col){
		if (col.tag == "ChMove")
		{
			moveT = true;
			Train1.SetActive (false);
			Train2.SetActive (true);
			cam1.enabled = false;
			cam2.enabled = true;
		}
		if(col.tag == "ChMove1")
		{
		moveT1 = true;
	}
		if (col.tag == "image1") {
			imag.SetActive(true);
			Invoke("image1",1.5f);
		}
	}
	void image1(){
		imag.SetActive (false);
	}
	}
