/*
 * A tar-tagged collider starts a timed sequence. The image hides at 3 s, the trains swap and the
 * camera animates at 5 s, and at 15 s the barear animation plays and cubeEnd replaces cubestart.
 */
using UnityEngine;

public class ImageAndTrain : MonoBehaviour {
	public GameObject imageA,Train1,Train2,cam,barear,plan,cubestart,cubeEnd;
	void Start () {
	
	}
		
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.tag == ("tar"))
		{
			imageA.SetActive(true);
			Invoke ("im",3);
			Invoke ("Trainchk", 5f);
			Invoke ("destMan", 15f);
		}

	}
	void Trainchk()
	{
		Train1.SetActive (false);
		cam.GetComponent<Animation> ().Play ("Traincam");
		Invoke ("stopAnim", 4f);
		Train2.SetActive (true);
		// The countdown pauses here until destMan restarts it ten seconds later.
		GameManager.time = false;
	}

	void im()
	{
		imageA.SetActive(false);
	}

	void destMan()
	{
		barear.GetComponent<Animation> ().Play ("barear");
		plan.SetActive (false);
		GameManager.time = true;
			Destroy (cubestart);
			cubeEnd.SetActive(true);

	}
	void stopAnim()
	{
		cam.GetComponent<Animation> ().Stop ("Traincam");
	}
}
