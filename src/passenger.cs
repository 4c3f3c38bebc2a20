/*
 * While enabled, every frame it forces the slider and nav.agent's speed to 0, holding the train
 * still. Trainchk, 6 seconds on, shows Train1 and hides Train2. destMan, at 8 seconds, plays
 * "barear" on barear and hides plan. The Invoke calls repeat every frame, so both callbacks keep
 * firing while this stays enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class passenger : MonoBehaviour {

	public Slider slid;
	float slidVal;
	public GameObject Train1;
	public GameObject Train2;
	public GameObject barear;
	public  GameObject plan;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		slid.GetComponent<Slider>().value = 0;
		slidVal = slid.GetComponent<Slider>().value;
		slidVal = 0f;
		nav.agent.speed = slidVal;

		Invoke ("Trainchk", 6f);
		Invoke ("destMan",8);
	}
	void Trainchk(){
		Train1.SetActive (true);
		Train2.SetActive (false);
	}
	void destMan(){
		barear.GetComponent<Animation> ().Play ("barear");
		plan.SetActive(false);
	}
}
