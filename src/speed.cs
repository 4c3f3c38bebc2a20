using UnityEngine;

public class speed : MonoBehaviour {
	public static bool ActTrain;
	public GameObject Train1;
	// Use this for initialization
	void Start () {
		// ActTrain is static, so it is set back to true each time this starts.
		ActTrain = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
