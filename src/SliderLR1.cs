/*
 * The same midpoint switch as SliderLR, but with its own static flags left1 and Right2, so two
 * sliders can be read separately. For example, maxValue 10 gives MidVal 5; a value of 7 sets
 * Right2, 3 sets left1, and 5 leaves both as they were.
 */
using UnityEngine;
using UnityEngine.UI;



public class SliderLR1 : MonoBehaviour
{
	public Slider slid;
	bool Drag;
	private float  maxVal;
	private float MidVal;
	private float TempVal; 

	Slider me;
	public static bool left1;
	public static bool Right2;
	// Use this for initialization
	void Start ()
	{
		left1 = false;
		Right2 = false;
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
	/// The drag-end reset writes to me, the Slider on this object, while Leftright reads slid.
	/// </summary>
	public void OnEndDrag1()
	{
		me.value=MidVal;
		left1 = false;
		Right2 = false;
		
	}
	
	public void Leftright()
	{
		TempVal = slid.GetComponent<Slider>().value;
		if (TempVal > MidVal)
		{
			left1 = false;
			Right2 = true;
		}
		else if (TempVal < MidVal)
		{
			left1 = true;
			Right2 = false;
		}
	}
}
