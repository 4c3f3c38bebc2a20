/*
 * Runs one level's countdown and its pause, resume, restart, quit and menu buttons, and shows or
 * removes banner and interstitial ads around them. Start applies the saved train colour, sets up
 * the ad networks and shows the gameplay banner. Update counts timeLeft down while the static time
 * flag is set, and other scripts clear and set that flag. Once time runs out, Update shows the
 * fail panel. Each interstitial shown clears adBool, and only resume sets it again.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using admob;
using Heyzap;
using StartApp;

public class GameManager : MonoBehaviour {

	public GameObject PausePanel,QuitPanel,Completepanel,lvlfail;
	public float timeLeft;
	/// <summary>
	/// This is the shared countdown switch. CharacterMoveDES and ImageAndTrain.Trainchk clear it,
	/// and ImageAndTrain.destMan sets it again.
	/// </summary>
	public static bool time;
	public Text timeText;
	public GameObject[] BodyT1;
	public Texture[] BodyColor1;
	private int index;
	private bool adBool;

	void Awake()
	{
		if (Main.sound == false) {
			AudioListener.pause = true;
		} else {
			AudioListener.pause = false;
		}
	}
	
	void Start () {
		Time.timeScale = 1;

		time = true;

		// PlayerPrefs.GetInt returns 0 for a missing key, so the first texture is used until a
		// colour is saved. The index must lie within BodyColor1.
		index = PlayerPrefs.GetInt ("TrainColor");

	
		foreach (GameObject b in BodyT1) {
			b.GetComponent<MeshRenderer>().material.mainTexture = BodyColor1 [index];

		}
		Admob.Instance ().removeNativeBanner ("LevelSelection");
		
		Admob.Instance ().initAdmob ("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
		
		
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		
		HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		
		
		HZInterstitialAd.Fetch ();
		
		StartAppWrapper.init ();
		StartAppWrapper.loadAd ();



		Admob.Instance ().showBannerRelative (admob.AdSize.Banner,admob.AdPosition.TOP_CENTER,0,"gamePlay");

	}
	
	// Update is called once per frame
	void Update () {

		if (time) {
			// Time.deltaTime is zero while pause holds timeScale at 0, so the countdown halts on
			// pause as well.
			timeLeft -= Time.deltaTime;
		}


		// This stays true on every frame after time is up, so the banner removal and fail panel
		// repeat each frame.
		if(timeLeft<=0)
		{
			Admob.Instance().removeBanner("gamePlay");
			if (adBool == true) {
				// An ads value of 1 skips both the medium banner and the interstitial.
				if (PlayerPrefs.GetInt ("ads") != 1) {
					admob.Admob.Instance ().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.TOP_RIGHT, 0, "lvlfail2");
				
					// The fallback order is Unity Ads, then Heyzap, then StartApp. The Heyzap and
					// StartApp branches request their next ad right after showing.
					if (Advertisement.IsReady ()) {
						Advertisement.Show ();
						adBool = false;
					} else if (HZInterstitialAd.IsAvailable ()) {
						HZInterstitialAd.Show ();
						HZInterstitialAd.Fetch ();
						adBool = false;
					} else {
						StartAppWrapper.showAd ();
						StartAppWrapper.loadAd ();
						adBool = false;
					}
				}
				
			}
			lvlfail.SetActive(true);
		}

		// The cast truncates toward zero, so 12.7 shows 12 and -0.4 shows 0.
		int seconds = (int) timeLeft;
		timeText.text = seconds.ToString ();

	}

	public void pause(){		
		PausePanel.SetActive (true);
		AudioListener.pause = true;
		// A timeScale of 0 also halts the countdown and any movement scaled by Time.deltaTime,
		// such as CharacterMoveDES.
		Time.timeScale=0;
		Admob.Instance().removeBanner("gamePlay");
		admob.Admob.Instance ().showBannerRelative (admob.AdSize.MediumRectangle,admob.AdPosition.TOP_RIGHT,0,"pause2");
	
		Admob.Instance().removeBanner("gamePlay");
		if (adBool == true) {
			if (PlayerPrefs.GetInt ("ads") != 1) {
				if (Advertisement.IsReady ()) {
					Advertisement.Show ();
					adBool = false;
				} else if (HZInterstitialAd.IsAvailable ()) {
					HZInterstitialAd.Show ();
					HZInterstitialAd.Fetch ();
					adBool = false;
				} else {
					StartAppWrapper.showAd ();
					StartAppWrapper.loadAd ();
					adBool = false;
				}
			}
			
		}
	}

	public void resume(){
		Admob.Instance().removeBanner("pause2");
		Admob.Instance().showBannerRelative (admob.AdSize.Banner,admob.AdPosition.TOP_RIGHT,0,"gamePlay");
		Admob.Instance().removeNativeBanner("main1");
		PausePanel.SetActive (false);
		// Re-arms the interstitial so that the next pause or timeout can show one.
		adBool = true;
		PausePanel.SetActive (false);
		AudioListener.pause=false;
		Time.timeScale=1;

	}

	public void restart(){
		Admob.Instance().removeBanner("pause2");
		Admob.Instance().removeBanner("lvlfail2");
		Admob.Instance().removeBanner("cmpltpanel2");
		// Reloading the scene runs Awake and Start again, which restores timeScale to 1 and
		// timeLeft to its scene value.
		Application.LoadLevel (Application.loadedLevel);	
	}

	public void Yes(){
		Application.Quit ();
	}

	public void No(){
		Admob.Instance ().removeNativeBanner ("Quit1");
		Admob.Instance ().removeNativeBanner ("Quit2");
		QuitPanel.SetActive (false);

	}

	public void Nxt(){
		Admob.Instance().removeNativeBanner("cmpltpanel1");

		Admob.Instance().removeNativeBanner("cmpltpanel3");

		Admob.Instance().removeBanner("cmpltpanel2");
		Application.LoadLevel ("LevelSelection");

	}

	/// <summary>
	/// The flag is static, so its value outlives the scene load done in main.
	/// </summary>
	public static bool adMobBool;
	public void main(){

		adMobBool = true;
		
		Admob.Instance().removeBanner("pause2");
		Admob.Instance().removeBanner("cmpltpanel2");
		Admob.Instance().removeBanner("lvlfail2");
		Admob.Instance().removeBanner("gamePlay");
		
		Application.LoadLevel ("MainNew");

	}

}
