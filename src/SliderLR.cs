/*
 * Turns a UI slider into a left/right switch. Start centres it at half its maxValue, and Update
 * compares the value to that midpoint each frame to set the static left/Right flags that
 * PathChange reads. OnEndDrag1 snaps the slider back to centre and clears both flags.
 */
using UnityEngine;
using UnityEngine.UI;



public class SliderLR : MonoBehaviour
{
	public Slider slid;
	bool Drag;
	private float  maxVal;
	private float MidVal;
	private float TempVal;

	Slider me;
	public static bool left;
	public static bool Right;
	// Use this for initialization
	void Start ()
	{
		left = false;
		Right = false;
		maxVal=slid.GetComponent<Slider>().maxValue;
		MidVal=maxVal/2;
		slid.GetComponent<Slider>().value=MidVal;
	}
	
	// Update is called once per frame
	void Update ()
	{
		Leftright ();
	

	}
	void Awake()
	{
		me=this.gameObject.GetComponent<Slider>();
	}

	/// <summary>
	/// This resets the Slider on this object, while Leftright reads slid, so the reset only reaches
	/// the flags when both refer to the same slider.
	/// </summary>
	public void OnEndDrag1()
	{
		me.value=MidVal;
		left = false;
		Right = false;

	}

	public void Leftright()
	{
		TempVal = slid.GetComponent<Slider>().value;
		// A value exactly at MidVal changes neither flag, so both keep their last state.
		if (TempVal > MidVal)
		{
			left = false;
			Right = true;
		}
		else if (TempVal < MidVal)
		{
			left = true;
			Right = false;
		}
	}
}
