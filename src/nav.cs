/*
 * Drives the player train along waypoint lists. Update sets the NavMeshAgent speed from the
 * slider, steers to MainTarget[index], and advances index as each point is reached. direction
 * switches MainTarget to targetnew2, targetnew3 or targetnew4 when PathChange raises shouldChanged
 * while once is false. resetpath, one second later, clears the request and sets once so the switch
 * is not repeated.
 */
using UnityEngine;
using UnityEngine.UI;

public class nav : MonoBehaviour {

	public Camera cam1;
	public Camera cam2;

	public GameObject target;
	public GameObject RedTrain;
	public GameObject SpotLightR;
	public GameObject SpotLightG;
	public GameObject LightCh;
	public GameObject BtnBreak;
	public GameObject DestPart;
	public GameObject DestPart2;
	public AudioSource Trainsound;
	 /// <summary>
	 /// Static so that passenger can set the speed directly through nav.agent.
	 /// </summary>
	 public static  NavMeshAgent agent;
	public float speed;
	public Slider slid;
	float slidVal;

	bool move;
	
	public GameObject[] targetnew;
	public GameObject[] targetnew2;
	public GameObject[] targetnew3;
	public GameObject[] targetnew4;
	
	public GameObject[] MainTarget;
	/// <summary>
	/// once and changeNum are written by PathChange.path (once false, changeNum from
	/// countPathChange) and read by direction.
	/// </summary>
	public static  bool once;
	public static  int changeNum;
	public static  bool addnum;
	
	int index;
	public static bool speedControl;

	// Use this for initialization
	void Start () {
		speedControl = false;
		cam1.enabled = false;
		cam2.enabled = true;

		AudioSource source = GetComponent<AudioSource> ();
		move = false;
		addnum=false;
		changeNum = 0;
		once = false;
		index = 0;

		agent = GetComponent<NavMeshAgent> ();
		MainTarget = targetnew;
		 source.Play ();
	}
	
	// Update is called once per frame

	void Update () {
		direction();
		slidVal = slid.GetComponent<Slider>().value;
		if (slidVal > 0f) {
			move = true;
		}
		
		// Until the slider has gone above 0, speed follows it directly; after that it never drops
		// below 2 until TrainBreak clears move. For example, a slider value of 1.5 after moving
		// gives speed 2, and 5 gives 5.
		if (move == false) {
			agent.speed = slidVal;
		}
		else if (slidVal > 2){
			agent.speed = slidVal;
		}
		else {
			agent.speed = 2f;
		}
		// Scheduled every frame; cameraChange writes the same state each time it runs.
		Invoke ("cameraChange",3f);
		agent.SetDestination (MainTarget [index].transform.position);
		// Besides the agent, the transform is also stepped directly at speed, which TrainSpeed
		// copies from the slider value.
		transform.position = Vector3.MoveTowards (transform.position, MainTarget [index].transform.position, speed * Time.deltaTime);
		float dist = Vector3.Distance (transform.position, MainTarget [index].transform.position);
		// dist is measured after this frame's step; index advances once within 3.1 of the point and
		// stops at the last point.
		if (dist <= 3.1f && index < MainTarget.Length - 1) 
		{
			index++;
		}
	}
	public void direction(){
		if (once == false && PathChange.shouldChanged == true) {
			// index is set to 0 on every frame this condition holds, so the train heads for the
			// new list's first point. A changeNum outside 1 to 3 leaves MainTarget as it was and
			// schedules no resetpath.
			index=0;
			if(changeNum==1){	
				MainTarget = targetnew2;
				Invoke("resetpath",1);
			}
			else if(changeNum==2){
				
				MainTarget=targetnew3;
				Invoke("resetpath",1);
			}
			else if(changeNum==3){
				
				MainTarget=targetnew4;
				Invoke("resetpath",1);
			}
		}
	}
	public void resetpath()
	{
		PathChange.shouldChanged=false;
		once=true;
	}

	public void TrainSpeed()
	{
		speed = slidVal; 
	}
	public void TrainBreak()
	{
		// Clearing move as well puts speed back on the slider-follows rule, so the train can stay
		// at 0.
		slid.GetComponent<Slider>().value = 0;
		slidVal = slid.GetComponent<Slider>().value;
		agent.speed = 0;
		move=false;
	}

	public void cameraChange()
	{
		cam1.enabled = true;
		cam2.enabled = false;
		DestPart.SetActive (false);
		DestPart2.SetActive (false);
	}
}
