/*
 * Drives the level select scene. Each frame it hides the lock over every level whose lvlN flag is
 * 1. Levels shows a loading panel and possibly an AdMob interstitial, swaps the medium banner,
 * then loads the chosen scene after five seconds. Back returns to MainNew.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;
using admob;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms.GameCenter;

public class LevelSelection : MonoBehaviour {

	public GameObject  lock2,lock3,lock4,lock5,lock6,lock7,lock8,lock9,lock10,loadingPanel;
	private bool adBool;
	// Use this for initialization

	void Awake()
	{
		// A false Main.sound pauses all audio in this scene.
		if (Main.sound == false) {
			AudioListener.pause = true;
		} else {
			AudioListener.pause = false;
		}
	}
	void Start () {
		Time.timeScale = 1;

		adBool = true;
		admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID","YOUR_ADMOB_INTERSTITIAL_ID");
		admob.Admob.Instance ().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_RIGHT, 0, "lvlselect");
		admob.Admob.Instance().loadInterstitial();

	}
	
	// Update is called once per frame
	void Update () {
	
		print (PlayerPrefs.GetInt ("lvl1"));

		// LvlComplete.unlockNextLevel writes these flags. A missing key reads 0 and keeps the lock
		// shown. Level 1 has no lock.
		if (PlayerPrefs.GetInt ("lvl2") == 1) {
			lock2.SetActive(false);
		} else {
			lock2.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("lvl3") == 1) {
			lock3.SetActive(false);
		} else {
			lock3.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("lvl4") == 1) {
			lock4.SetActive(false);
		} else {
			lock4.SetActive(true);
		}
		
		print (PlayerPrefs.GetInt ("lvl5"));
		
		if (PlayerPrefs.GetInt ("lvl5") == 1) {
			lock5.SetActive(false);
		} else {
			lock5.SetActive(true);
		}
		
		if (PlayerPrefs.GetInt ("lvl6") == 1) {
			lock6.SetActive(false);
		} else {
			lock6.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("lvl7") == 1) {
			lock7.SetActive(false);
		} else {
			lock7.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("lvl8") == 1) {
			lock8.SetActive(false);
		} else {
			lock8.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("lvl9") == 1) {
			lock9.SetActive(false);
		} else {
			lock9.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("lvl10") == 1) {
			lock10.SetActive(false);
		} else {
			lock10.SetActive(true);
		}
	
	}

	public void Levels(string name){
		loadingPanel.SetActive (true);

		// At most one interstitial is shown per visit, because Start sets adBool and the first
		// shown ad clears it. If no ad is ready, nothing shows and the flag stays true.
		if (adBool == true) {
			if (PlayerPrefs.GetInt ("ads") != 1) {
				if (admob.Admob.Instance ().isInterstitialReady ()) {
					admob.Admob.Instance ().showInterstitial ();
					adBool = false;
				} 
			}
			
			
		}
		
		// lvlselect1 is shown before lvlselect is removed, and Load removes lvlselect1 before the
		// scene changes.
		admob.Admob.Instance().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_RIGHT, 0, "lvlselect1");
		admob.Admob.Instance().removeBanner("lvlselect");

		StartCoroutine (Load(name));

	}
	IEnumerator Load(string nam)
	{
		// The wait runs on scaled time, and Start set timeScale to 1, so it elapses.
		yield return new WaitForSeconds(5);
		admob.Admob.Instance().removeBanner("lvlselect1");

		Application.LoadLevel (nam);
		yield return null;
	}


	public void Back(){
		admob.Admob.Instance().removeBanner("lvlselect");
		Application.LoadLevel ("MainNew");
	}
}
