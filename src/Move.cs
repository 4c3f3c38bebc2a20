/*
 * Moves Cube through two named scene objects in order at 9 units per second, facing each one and
 * stopping at the last.
 */
using UnityEngine;

public class Move : MonoBehaviour {
	public GameObject Cube;
	public Transform[] Target;
	public static int index;
	// Use this for initialization
	void Start () {
		index = 0;
		Target [0] = GameObject.Find ("Cubechk").transform;
		Target [1] = GameObject.Find ("Cube (5)").transform;

	}
	
	// Update is called once per frame
	void Update () {

		Cube.transform.LookAt (Target [index].transform);
	
		Cube.transform.position = Vector3.MoveTowards (Cube.transform.position, Target[index].position, 9.0f*Time.deltaTime);
		// Exact equality is reached because MoveTowards lands on the target once it is within one
		// step.
		if (Cube.transform.position == Target [index].position && index < Target.Length - 1) {
			index ++;
				}
	}
}
