/*
 * A shop screen for train skins. NextTruckcolor and PreviousTruckcolor step index round
 * TrainColor. Each frame, Update reloads the coin total from PlayerPrefs key "abc", paints Body1
 * with the chosen texture, and shows either Select or Buy with the locker price. Buy deducts the
 * price and stores a per-skin owned flag. Select saves the index as "TrainColor" and loads
 * LevelSelection; Select and Back both remove the ad banners before changing scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainSelection : MonoBehaviour {
	public GameObject  Body1;
	public GameObject selectButton;
	public GameObject buyButton;
	public GameObject Locker;
	public Texture[] TrainColor;
	int index;
	int total;
	public Text LockerAmount;
	public Text TotalAmount;
	// Use this for initialization
	void Start () {
		index = 0;
		total = 0;
		admob.Admob.Instance().initAdmob("YOUR_BANNER_AD_UNIT_ID", "YOUR_INTERSTITIAL_AD_UNIT_ID");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0, "TrainlT");
	
	}
	
	// Update is called once per frame
	void Update () {
		// total is reread from storage every frame, so the label and Buy always use the latest
		// saved amount, including right after a purchase.
		total = PlayerPrefs.GetInt ("abc");
		TotalAmount.text = total.ToString ();
		Body1.GetComponent<MeshRenderer> ().material.mainTexture = TrainColor [index];
		// Index 0 is always selectable. Indices 1 to 3 stay locked until their "Truck1" to
		// "Truck3" key is 1; GetInt returns 0 for a key never set. An index above 3 matches no
		// branch, so the buttons keep the state left by the last index.
		if (index == 0) {
			selectButton.SetActive (true);
			Locker.SetActive(false);
			buyButton.SetActive(false);
			LockerAmount.text= "";

		}
		if (index == 1 && PlayerPrefs.GetInt ("Truck1") != 1) {
			selectButton.SetActive (false);
			buyButton.SetActive (true);
			Locker.SetActive(true);
			LockerAmount.text = "700";
		}
		if (index == 2 && PlayerPrefs.GetInt ("Truck2") != 1) {
			selectButton.SetActive (false);
			buyButton.SetActive (true);
			Locker.SetActive(true);
			LockerAmount.text = "1200";
		}
		if (index == 3 && PlayerPrefs.GetInt ("Truck3") != 1) {
			selectButton.SetActive (false);
			Locker.SetActive(true);
			buyButton.SetActive (true);
			LockerAmount.text = "1500";
		}
		if (index == 1 && PlayerPrefs.GetInt ("Truck1") == 1)		

		{
			selectButton.SetActive (true);
			Locker.SetActive(false);
			buyButton.SetActive (false);
			LockerAmount.text= "";
		}
		if (index == 2 && PlayerPrefs.GetInt ("Truck2") == 1)		
			
		{
			selectButton.SetActive(true);
			Locker.SetActive(false);
			buyButton.SetActive(false);
			LockerAmount.text= "";
		}
		if (index == 3 && PlayerPrefs.GetInt ("Truck3") == 1)		
			
		{
			selectButton.SetActive(true);
			Locker.SetActive(false);
			buyButton.SetActive(false);
			LockerAmount.text= "";
		}

	}
	public void NextTruckcolor()
	{
		// Wraps at both ends: with 4 textures, 3 goes to 0 here and 0 goes to 3 in
		// PreviousTruckcolor.
		if (index >= TrainColor.Length-1)
		{
			index = 0;
		}
		else
		{
			index++;
		}
	}
	public void PreviousTruckcolor()
	{
		if (index <= 0)
		{
			index = TrainColor.Length-1;
		}
		else
		{
			index--;
		}
	}
	public void Select()
	{
		admob.Admob.Instance().removeBanner("TrainlT");
		admob.Admob.Instance().removeBanner("TrainlB");
		PlayerPrefs.SetInt("TrainColor",index);
		Application.LoadLevel("LevelSelection");
	}
	public void Buy()
	{
		// These prices match the labels set in Update. When total is short, nothing changes. For
		// example, total 1000 at index 1 leaves 300 and marks Truck1 as owned.
		if (index == 1 && total >= 700) 
		{
			total = total - 700;
			PlayerPrefs.SetInt("abc",total);
			PlayerPrefs.SetInt("Truck1",1);


		}
		if (index == 2 && total >= 1200) 
		{
			total = total - 1200;
			PlayerPrefs.SetInt("abc",total);
			PlayerPrefs.SetInt("Truck2",1);
			
			
		}
		if (index == 3 && total >= 1500) 
		{
			total = total - 1500;
			PlayerPrefs.SetInt("abc",total);
			PlayerPrefs.SetInt("Truck3",1);
			
			
		}
	}
	public void Back()
	{
		admob.Admob.Instance().removeBanner("TrainlT");
		admob.Admob.Instance().removeBanner("TrainlB");
		Application.LoadLevel("MainNew");
	}
}
