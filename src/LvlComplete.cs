/*
 * Handles reaching a level's end. A cmplt-tagged collider unlocks the next level, reports an
 * achievement, adds 500 to the saved abc total and swaps the trains. Nine seconds later, cmpltchk
 * opens the complete panel, tries one interstitial and freezes time and audio. Update mirrors abc
 * into score and the cash label every frame, and postScore sends a score to the leaderboard when
 * the user is signed in.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using StartApp;
using admob;
using Heyzap;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class LvlComplete : MonoBehaviour {
	public GameObject lvlcomplete;

	public GameObject train1,train2;
	private bool completed;
	private bool adBool;
	public Text cash;
	// Use this for initialization
	void Start () {
		print (PlayerPrefs.GetInt ("score"));

		completed = false;
		adBool = true;
		admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID","YOUR_ADMOB_INTERSTITIAL_ID");
		
		
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
				
				HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
				
				
				HZInterstitialAd.Fetch ();
				
				StartAppWrapper.init();
				StartAppWrapper.loadAd();

	}
	
	// Update is called once per frame
	void Update () {
		// abc holds the running cash total. Copying it each frame keeps score equal to it.
		int score=PlayerPrefs.GetInt("abc");

		PlayerPrefs.SetInt("score",score);

		cash.text=score.ToString();

	}

	void OnTriggerEnter(Collider col)
	{
		if(col.tag==("cmplt"))
		{
					unlockNextLevel();
					print("trig");
					completed = true;
					train1.SetActive(false);
					train2.SetActive(true);
					// cmpltchk runs 9 s later on scaled time; the trigger itself does not freeze
					// the game.
					Invoke ("cmpltchk", 9f);

			int score=PlayerPrefs.GetInt("abc");
			// Every cmplt entry adds 500, replays included; for example, 1200 saved becomes 1700.
			score+=500;
			
			PlayerPrefs.SetInt("abc",score);

			PlayerPrefs.SetInt("score",score);
			cash.text=score.ToString();
		}
	}
	/// <summary>
	/// Matches the loaded scene name. SceneN sets lvlN+1 to 1, which LevelSelection reads to hide
	/// that lock, and reports achievement N at 100 percent. The checks are separate ifs, but the
	/// names differ, so at most one runs. A scene with any other name unlocks nothing.
	/// </summary>
	void unlockNextLevel()
	{
		if (Application.loadedLevelName == ("Scene1")) {
			PlayerPrefs.SetInt ("lvl2", 1);

			

			// The callback only logs. A failed report is not retried, and the unlock above is
			// already saved.
			Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_1", 100, (bool success) =>

				                       {
				
				if (success) {
					Debug.Log ("1st achievement Success");
				} else {
					Debug.Log ("1st achievement Failed");
				}
			});
		}
				 if (Application.loadedLevelName == ("Scene2")) {
					PlayerPrefs.SetInt ("lvl3", 1);

					Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_2", 100, (bool success) =>

					                       {
						
						if (success) {
							Debug.Log ("1st achievement Success");
						} else {
							Debug.Log ("1st achievement Failed");
						}
					});
				}
			 if (Application.loadedLevelName == ("Scene3")) {
					PlayerPrefs.SetInt ("lvl4", 1);

				Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_3", 100, (bool success) =>

				                       {
					
					if (success) {
						Debug.Log ("1st achievement Success");
					} else {
						Debug.Log ("1st achievement Failed");
					}
				});
			}
				 if (Application.loadedLevelName == ("Scene4")) {
					
					PlayerPrefs.SetInt ("lvl5", 1);

				Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_4", 100, (bool success) =>

				                       {
					
					if (success) {
						Debug.Log ("1st achievement Success");
					} else {
						Debug.Log ("1st achievement Failed");
					}
				});
			}
				 if (Application.loadedLevelName == ("Scene5")) {
					
					PlayerPrefs.SetInt ("lvl6", 1);

				Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_5", 100, (bool success) =>

				                       {
					
					if (success) {
						Debug.Log ("1st achievement Success");
					} else {
						Debug.Log ("1st achievement Failed");
					}
				});
				 }
				 if (Application.loadedLevelName == ("Scene6")) {

					PlayerPrefs.SetInt ("lvl7", 1);

				Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_6", 100, (bool success) =>

				                       {
					
					if (success) {
						Debug.Log ("1st achievement Success");
					} else {
						Debug.Log ("1st achievement Failed");
					}
				});
				 }
				 if (Application.loadedLevelName == ("Scene7")) {
					
					PlayerPrefs.SetInt ("lvl8", 1);


				Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_7", 100, (bool success) =>

				                       {
					
					if (success) {
						Debug.Log ("1st achievement Success");
					} else {
						Debug.Log ("1st achievement Failed");
					}
				});
				 }
				 if (Application.loadedLevelName == ("Scene8")) {
					
					PlayerPrefs.SetInt ("lvl9", 1);


				Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_8", 100, (bool success) =>

				                       {
					
					if (success) {
						Debug.Log ("1st achievement Success");
					} else {
						Debug.Log ("1st achievement Failed");
					}
				});
				 }
					if (Application.loadedLevelName == ("Scene9")) {
						
						PlayerPrefs.SetInt ("lvl10", 1);



					Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_9", 100, (bool success) =>

					                       {
						
						if (success) {
							Debug.Log ("1st achievement Success");
						} else {
							Debug.Log ("1st achievement Failed");
						}
					});
					}
					
			 // As the last level, this branch saves no further flag and only reports the
			 // achievement.
			 if (Application.loadedLevelName == ("Scene10")) {

					Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_10", 100, (bool success) =>

					                       {
						
						if (success) {
							Debug.Log ("1st achievement Success");
						} else {
							Debug.Log ("1st achievement Failed");
						}
					});

					}
	}

	void cmpltchk()
	{
		completed = true;
		lvlcomplete.SetActive(true);
		admob.Admob.Instance().removeBanner("gamePlay");
		// adBool is true from Start, so at most one interstitial is shown per scene load. An ads
		// value of 1 skips both the medium banner and the interstitial.
		if (adBool == true) {
			if (PlayerPrefs.GetInt ("ads") != 1) {
				admob.Admob.Instance ().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.TOP_RIGHT, 0, "cmpltpanel2");
				
				// The order matches GameManager: Unity Ads, then Heyzap, then StartApp, which is
				// shown without a readiness check.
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
		// After a reload through GameManager.restart, GameManager's Awake and Start restore audio
		// according to Main.sound and set timeScale back to 1.
		AudioListener.pause = true;
		Time.timeScale = 0;
	}


		public void postScore(int score){
		// When the local user is not signed in, nothing is sent and no callback runs.
		if (Social.localUser.authenticated) {
			Social.ReportScore (score, "LEADERBOARD_ID", (bool success) =>

			                    {
				
				if (success) {
					Debug.Log ("Score post Success");
				} else {
					Debug.Log ("Score post Failed");
				}
			});
		}

	}
}
