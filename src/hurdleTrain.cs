using UnityEngine;

public class hurdleTrain : MonoBehaviour {
	public GameObject target;
	NavMeshAgent agent;
	// Use this for initialization
	void Start () {
		agent = GetComponent<NavMeshAgent> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Re-aims at target every frame so the agent follows it as it moves.
		agent.SetDestination (target.transform.position);
		Invoke ("dest", 10f);
	}
	 	void dest(){
		Destroy (this.gameObject);
	}
}
