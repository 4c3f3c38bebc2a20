/*
 * Steps through tutorial pages. Start shows the first page, and shows MainPanel only while
 * "FirstTime" is 0 (never stored). func11 hides every page and shows the next, stopping at the
 * last. cont destroys MainPanel after one second and stores FirstTime as 1, so the panel stays
 * hidden on later runs.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

	public GameObject[] tutorial;
	public GameObject MainPanel;
	int index;
	bool chk;
	// Use this for initialization
	void Start () {
		chk=false;
		index=0;
		tutorial[index].SetActive(true);
		if (PlayerPrefs.GetInt ("FirstTime") ==0) 
		{
			MainPanel.SetActive(true);
		}
		else
		{
			MainPanel.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void func11()
	{
		if(index<tutorial.Length-1)
		{
			index++;
			foreach(GameObject tut in tutorial)
			{
				tut.SetActive(false);
			}
			tutorial[index].SetActive(true);
		}
	}
	public void cont()
	{
		Destroy(MainPanel,1);
		PlayerPrefs.SetInt ("FirstTime",1);
	}
}
