/*
 * Each of four crossings has a red and a green light. When the matching cube tag enters the
 * trigger, that crossing's lights go red; 5 s later they turn green. The green light is destroyed
 * at 10 s and the red one at 15 s.
 */
using UnityEngine;

public class LightTrigger : MonoBehaviour {
	
	public GameObject SpotLightR,SpotLightG;
	public GameObject SpotLightR2,SpotLightG2;
	public GameObject SpotLightR3,SpotLightG3;
	public GameObject SpotLightR4,SpotLightG4;
	
	/// <summary>
	/// count numbers the crossings entered; light, DestLight and Dest each count their own calls, so each
	/// acts on the pair of the crossing that invoked it. Crossings must be entered in order cube1 to cube4.
	/// </summary>
	public int count;
	/// <summary>
	/// Each counter advances once per call, and a fifth call matches no branch and does nothing.
	/// </summary>
	int lightCount, destLightCount, destCount;
	
	
	void Start () {
		count = 0;
		
	}
	
	
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == ("cube1")){
			// Every branch schedules the same three delayed calls. For example, after cube1 then
			// cube2, the first light call turns pair 1 green and the second turns pair 2 green.
			count++;
			SpotLightR.SetActive(true);
			SpotLightG.SetActive(false);
			Invoke ("Dest", 15f);
			Invoke ("light", 5f);
			Invoke ("DestLight", 10f);
			
		}else if (col.tag == ("cube2"))
		{
			count++;
			SpotLightR2.SetActive(true);
			SpotLightG2.SetActive(false);
			Invoke ("Dest", 15f);
			Invoke ("light", 5f);
			Invoke ("DestLight", 10f);
		}
		else if (col.tag == ("cube3"))
		{
			count++;
			SpotLightR3.SetActive(true);
			SpotLightG3.SetActive(false);
			Invoke ("Dest", 15f);
			Invoke ("light", 5f);
			Invoke ("DestLight", 10f);
		}
		else if (col.tag == ("cube4"))
		{
			count++;
			SpotLightR4.SetActive(true);
			SpotLightG4.SetActive(false);
			Invoke ("Dest", 15f);
			Invoke ("light", 5f);
			Invoke ("DestLight", 10f);
		}
	}
	void light()
	{
		lightCount++;
		// A count of 1 selects the unnumbered pair, and 2 to 4 select the pairs with those
		// suffixes.
		if (lightCount == 1) {
			SpotLightR.SetActive(false);
			SpotLightG.SetActive(true);
		}
		else if(lightCount==2){
			SpotLightR2.SetActive(false);
			SpotLightG2.SetActive(true);
		}
		else if(lightCount==3){
			SpotLightR3.SetActive(false);
			SpotLightG3.SetActive(true);
		}
		else if(lightCount==4){
		SpotLightR4.SetActive(false);
		SpotLightG4.SetActive(true);
		}
			
	}
	
	void DestLight()
	{
		destLightCount++;
		if (destLightCount == 1) {
			// Only the green light goes here; the red one, inactive since light ran, is destroyed
			// by Dest five seconds later.
			Destroy(SpotLightG);
			
		}
		else if(destLightCount==2){
			Destroy(SpotLightG2);
		}
		else if(destLightCount==3){
			Destroy(SpotLightG3);
		}
		else if(destLightCount==4){
			Destroy(SpotLightG4);
		}
		
	}

	void Dest()
	{
		destCount++;
		if (destCount == 1) {
			Destroy(SpotLightR);
		}
		else if(destCount==2){
			Destroy(SpotLightR2);
		}
		else if(destCount==3){
			Destroy(SpotLightR3);
		}
		else if(destCount==4){
			Destroy(SpotLightR4);
		}
	}
}
