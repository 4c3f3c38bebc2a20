/*
 * When a Fail-tagged collider enters the trigger, the fail panel opens, audio pauses and the
 * gameplay banner gives way to a medium banner. One interstitial is then tried before time is
 * frozen.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using StartApp;
using admob;
using Heyzap;

public class LevelFail : MonoBehaviour {

	public GameObject levelfail;
	private bool adBool;
	// Use this for initialization
	void Start () {
		adBool = true;
		admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID","YOUR_ADMOB_INTERSTITIAL_ID");

		HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

		HZInterstitialAd.Fetch ();

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");

		StartAppWrapper.init ();
		StartAppWrapper.loadAd ();

	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.tag==("Fail"))
		{
			levelfail.SetActive(true);
			AudioListener.pause = true;
			
			admob.Admob.Instance ().removeBanner ("gamePlay");
			// adBool starts true in Start and is cleared once an ad is shown, so a second Fail hit
			// in the same scene shows no interstitial.
			if (adBool == true) {
				if (PlayerPrefs.GetInt ("ads") != 1) {
					admob.Admob.Instance ().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.TOP_RIGHT, 0, "lvlfail2");
					// Heyzap is tried before Unity Ads here, the reverse of the order in
					// GameManager and LvlComplete. StartApp is the last choice.
					if (HZInterstitialAd.IsAvailable ()) {
						HZInterstitialAd.Show ();
						HZInterstitialAd.Fetch ();
						adBool = false;
					} else if (Advertisement.IsReady ()) {
						Advertisement.Show ();
						adBool = false;
					} else {
						StartAppWrapper.showAd ();
						StartAppWrapper.loadAd ();
						adBool = false;
					}
				}
				
			}
			Time.timeScale = 0;
		}
	}
}
