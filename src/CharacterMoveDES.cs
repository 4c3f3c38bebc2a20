/*
 * After a ChMove-tagged collider enters the trigger, each character object turns to cubeT and
 * moves there at one unit per second. CharaAnim then switches the animators to walking.
 */
using UnityEngine;

public class CharacterMoveDES : MonoBehaviour {
	public GameObject[] character;
	public GameObject cubeT;
	public Animator[] a;
	private bool move;

	
	void Start () {
		move = false;

	}
	void Update () {
		if (move) {
			foreach(GameObject h in character){
				h.transform.LookAt (cubeT.transform);
				h.transform.position = Vector3.MoveTowards (h.transform.position, cubeT.transform.position, 1 * Time.deltaTime);
			}
		}
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.tag == ("ChMove"))
		{
			move = true;

			Invoke ("CharaAnim", 0.1f);
		}

	}
	void CharaAnim()
	{
		foreach(Animator b in a)
		{
			// Clearing this stops the level countdown in GameManager.Update.
			GameManager.time = false;
			b.SetBool ("Idel", false);
			b.SetBool ("Walk", true);

		}
		
	}
}
