/*
 * Walks character back and forth between cube[0] and cube[1] at 1 unit per second, facing the
 * current cube.
 */
using UnityEngine;
using UnityEngine.UI;

public class charactermove : MonoBehaviour {

	public GameObject character;
	public GameObject[] cube;
	int index;
	// Use this for initialization
	void Start () {
		index = 0;
	}

	// Update is called once per frame
	void Update () {
		character.transform.LookAt(cube[index].transform);
		character.transform.position = Vector3.MoveTowards (character.transform.position, cube [index].transform.position, 1 * Time.deltaTime);

		float dist = Vector3.Distance(character.transform.position,cube[index].transform.position);
		// Within 0.5 of the current cube, index advances. Reaching 2 wraps it to 0, so only the
		// first two cubes are visited even if more are assigned.
		if (dist <= 0.5f) {
			index=index+1;
			if(index==2){
				index=0;
			}
				}

	}
}
