/*
 * Once a collider tagged "tar" enters, Update runs Movement every frame. Movement raises the
 * shared PathChange.shouldChanged when SliderLR points away from this object's default side. path
 * then hands countPathChange to nav and clears nav.once after 1 second, and dest removes this
 * object after 6 seconds.
 */
using UnityEngine;

public class PathChange : MonoBehaviour {
	public bool IsByDefaultLeft;

	public static bool shouldChanged;
	public int countPathChange;

	bool check;
	// Use this for initialization
	void Start () {
		check = false;
		// shouldChanged is static, so every PathChange's Start resets the one flag shared by all
		// instances.
		shouldChanged=false;
	}
	
	// Update is called once per frame
	void Update () {
		if (check==true) {
		Movement();
		
		}

	}
	public void Movement()
	{
		if(IsByDefaultLeft)
		{
			if(SliderLR.Right==true)
			{
				shouldChanged=true;
			}
		}
		else
		{
			if(SliderLR.left==true)
			{
				shouldChanged=true;

			}
		}
		// Movement runs each frame while check is true, so both calls are scheduled again every
		// frame until the object is destroyed.
		Invoke("path",1f);
		Invoke("dest",6f);
	}
	public void OnTriggerEnter(Collider col){
		if (col.tag == "tar") {
						check = true;
		}
			}
	public void path()
	{
		nav.once = false;
		nav.changeNum = countPathChange;
	}
	public void dest()
	{
		Destroy (gameObject);
	}
}
