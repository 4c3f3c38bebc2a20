using UnityEngine;

public class hurdel : MonoBehaviour {
	public int count;
	int destCount;
	public GameObject[] RedTrain;
	public GameObject[] RedTrain2;
	public GameObject[] RedTrain3;
	public GameObject[] RedTrain4;
	// Use this for initialization
	void Start () {
	count=0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Each tag shows its own train set and bumps count; Dest, 15 seconds later, removes the set
	/// matching the count that tag raised.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "abc") 
		{
			count++;
			foreach(GameObject r1 in RedTrain)
			{
				r1.SetActive(true) ;
			}
			Invoke("Dest",15f);
		}
		else if(col.tag == "abc1")
		{
			Debug.Log("2train");
			count++;
			foreach(GameObject r1 in RedTrain2)
			{
				r1.SetActive(true) ;
			}
			Invoke("Dest",15f);
		}
		else if(col.tag == "abc2")
		{
			count++;
			foreach(GameObject r1 in RedTrain3)
			{
				r1.SetActive(true) ;
			}
			Invoke("Dest",15f);
		}
		else if(col.tag == "abc3")
		{
			count++;
			foreach(GameObject r1 in RedTrain4)
			{
				r1.SetActive(true) ;
			}
			Invoke("Dest",15f);
		}
	}
	/// <summary>
	/// Dest counts its own calls, so the nth call acts on the nth tag; counts 1 to 4 map to RedTrain
	/// to RedTrain4, so the tags must be hit in that order for the right set to go.
	/// </summary>
	void Dest(){
		destCount++;
		if (destCount == 1) {
			foreach(GameObject r1 in RedTrain)
			{
				Destroy(r1) ;
			}
		}
		else if(destCount ==2 )
		{
			foreach(GameObject r1 in RedTrain2)
			{
				Destroy(r1) ;
			}
		}
		else if(destCount ==3 )
		{
			foreach(GameObject r1 in RedTrain3)
			{
				Destroy(r1) ;
			}
		}
		else if(destCount ==4 )
		{
			foreach(GameObject r1 in RedTrain4)
			{
				Destroy(r1) ;
			}
		}
	}
}
