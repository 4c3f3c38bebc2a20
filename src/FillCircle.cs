/*
 * Drains a radial Image fill from full to empty over five seconds, and meanwhile counts Timef down
 * on a whole-number percent label.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillCircle : MonoBehaviour {

	private Image fillimage;
	private float Timefill = 5f;
	private float Timechk;
	public float Timef;
	public Text timetxt;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1f;
		fillimage = GetComponent<Image> ();

		Timechk = Timefill;

	}
	
	// Update is called once per frame
	void Update () {
	
		if(Timechk>0)
		{
		Timechk -= Time.deltaTime;

		Timef -= Time.deltaTime;

			// This is the fraction of time left: for example, 2.5 s left of 5 gives 0.5.
			fillimage.fillAmount = Timechk / Timefill;

			timetxt.text=Timef.ToString("0")+"%";

			
				}
	}
}
