/*
 * Runs a menu scene. Awake applies the static sound flag to the global audio listener, so the
 * choice survives scene loads. Start sets up ads and a five-second countdown. While the countdown
 * runs, Update shows the loading panel and an interstitial as soon as one is ready. Button
 * handlers open or close settings, switch sound, swap named banners and load the train selection
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Main : MonoBehaviour {
	public GameObject SettingPanel ;
	public GameObject mainpanel;
	public GameObject LoadingPanel;
	public GameObject backbtn;
	public static bool buttonSelected;
	public static bool steeringSelected;
	public static bool tilrSelected;
	private float timer;
	public static	bool sound = true;
	bool once,once1;

	void Awake()
	{
		// Pausing the listener mutes all audio.
		if (!sound) {
			AudioListener.pause = true;
		}
		else
			AudioListener.pause= false;
	}
	void Start () {
	
		once = true;
		once1 = true;
		adBool = true;
		// Restores normal time in case it was changed before this scene loaded.
		Time.timeScale = 1;
		timer = 5f;
		// Disables the button for the current state, so only the other choice can be pressed.
		if(AudioListener.pause == true)
		{
			Off.interactable = false;
		}
		else
		{
			On.interactable = false;
		}
		StartApp.StartAppWrapper.init (); 
		StartApp.StartAppWrapper.loadAd ();
		StartApp.StartAppWrapper.showSplash ();
        admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
		 admob.Admob.Instance().loadInterstitial();
	}
	bool adBool;
	public Button On , Off;

	// Update is called once per frame
	void Update () {
	
		// The timer keeps falling below zero every frame; only its sign matters.
		timer -= Time.deltaTime;

		if (timer>0) {
			// If no interstitial becomes ready within the five seconds, this one is never shown.
			if(once && admob.Admob.Instance().isInterstitialReady())
			{
				admob.Admob.Instance().showInterstitial();
				admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_CENTER, 0, "main3");
				once = false;
			}
			// Cleared after showing, so each request set elsewhere gives a single interstitial.
			if(GameManager.adMobBool && admob.Admob.Instance().isInterstitialReady()){
				admob.Admob.Instance().showInterstitial();
				GameManager.adMobBool = false;
			}
			
			LoadingPanel.SetActive (true);
		}
		if (timer<=0) {
			if(once1)
			{
				// once1 shows this banner and removes the loading ones once, so the main3 that Setting shows stays.
				admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_RIGHT, 0, "main1");
				admob.Admob.Instance().removeBanner("main3");
				admob.Admob.Instance().removeBanner("main4");
				once1 = false;
			}
			LoadingPanel.SetActive (false);
		}
	}
	
	public void Setting()
	{
		// main3 replaces main1 and main2 while the settings panel is open.
		admob.Admob.Instance().removeBanner("main2");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.IABBanner, admob.AdPosition.BOTTOM_RIGHT, 0, "main3");
		admob.Admob.Instance().removeBanner("main1");
		SettingPanel.SetActive (true);
	}
	public void play()
	{
		// Banners are removed before the scene load, because nothing here removes them afterwards.
		admob.Admob.Instance().removeBanner("main1");
		admob.Admob.Instance().removeBanner("main2");
		Application.LoadLevel ("TrainSelection");
	}
	public void back()
	{
		// Removes only main3, so main1 is not shown again after settings close.
		admob.Admob.Instance().removeBanner("main3");
		SettingPanel.SetActive (false);
	}
	public void on()
	{
		// The static flag and the listener change together, so Awake restores the same state on
		// the next load.
		sound = true;
		AudioListener.pause= false;
		On.interactable = false;
		Off.interactable = true;
	}
	public void off()
	{
		sound = false;
		AudioListener.pause = true;
		Off.interactable = false;
		On.interactable = true;
	}
	public void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.trainsim");
	}
	public void Privacypolicy()
	{
		Application.OpenURL ("https://privacy.example/p/privacy-policy.html");
	}
	public void MoreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}
}
