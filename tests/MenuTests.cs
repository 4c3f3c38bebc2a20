using admob;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	static Main BuildMenu()
	{
		Main main = Add<Main>();
		main.SettingPanel = Obj("SettingPanel", false);
		main.mainpanel = Obj("mainpanel");
		main.LoadingPanel = Obj("LoadingPanel", false);
		main.backbtn = Obj("backbtn");
		main.On = Add<Button>("On");
		main.Off = Add<Button>("Off");
		return main;
	}

	[Fact]
	public void LoadingScreenShowsForFiveSecondsWithItsAds()
	{
		Main main = BuildMenu();
		// The loading screen lasts five seconds, so the checks fall on either side of it: at 4.9 s
		// and at 5.1 s.
		Host.Run(4.9f);
		Assert.True(main.LoadingPanel.activeSelf);
		Assert.Equal(1, Admob.Instance().interstitialsShown);
		Assert.Contains("main3", Admob.Instance().banners);
		Host.Run(0.2f);
		Assert.False(main.LoadingPanel.activeSelf);
		Assert.Contains("main1", Admob.Instance().banners);
		Assert.DoesNotContain("main3", Admob.Instance().banners);
	}

	[Fact]
	public void InterstitialShowsOncePerMenuUnlessBackFromALevel()
	{
		// Host.Reset makes a new Admob, so the count of 2 further down is two interstitials in one
		// menu. The second comes from the interstitial loaded later, which shows only because
		// adMobBool was set, and showing it clears the flag.
		BuildMenu();
		Host.Run(1);
		Admob.Instance().loadInterstitial();
		Host.Run(1);
		Assert.Equal(1, Admob.Instance().interstitialsShown);

		Host.Reset();
		GameManager.adMobBool = true;
		BuildMenu();
		Host.Run(1);
		Admob.Instance().loadInterstitial();
		Host.Run(1);
		Assert.Equal(2, Admob.Instance().interstitialsShown);
		Assert.False(GameManager.adMobBool);
	}

	[Fact]
	public void SettingOpensAndBackClosesThePanel()
	{
		Main main = BuildMenu();
		// Settings is opened after the loading screen has ended. Its banner main3 goes away
		// together with the panel on back.
		Host.Run(5.1f);
		main.Setting();
		Host.Run(0.1f);
		Assert.True(main.SettingPanel.activeSelf);
		Assert.Contains("main3", Admob.Instance().banners);
		main.back();
		Assert.DoesNotContain("main3", Admob.Instance().banners);
		Assert.False(main.SettingPanel.activeSelf);
	}

	[Fact]
	public void SoundOffAndOnOutliveTheScene()
	{
		Main main = BuildMenu();
		Host.Run(0.1f);
		// On starts non-interactable while sound is on, and off() swaps the two buttons.
		Assert.False(main.On.interactable);
		main.off();
		Assert.True(AudioListener.pause);
		Assert.False(main.Off.interactable);
		Assert.True(main.On.interactable);

		AudioListener.pause = false;
		// Each scene script here is disabled right after it is added, before any frame runs, so
		// the pause it brings back comes while it is created, from the sound choice made above.
		Add<GameManager>().enabled = false;
		Assert.True(AudioListener.pause);
		AudioListener.pause = false;
		Add<LevelSelection>().enabled = false;
		Assert.True(AudioListener.pause);
		AudioListener.pause = false;
		// In a new menu the sound is still off, so Off starts non-interactable; on() turns
		// Main.sound and the audio back on.
		Load("MainNew", () => main = BuildMenu());
		Assert.True(AudioListener.pause);
		Assert.False(main.Off.interactable);
		main.on();
		Assert.True(Main.sound);
		Assert.False(AudioListener.pause);
		Assert.True(main.Off.interactable);
	}

	[Fact]
	public void PlayLoadsTheLiveryShop()
	{
		BuildMenu().play();
		Host.Run(0.02f);
		Assert.Equal("TrainSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		Main main = BuildMenu();
		main.RateUs();
		Assert.Contains("details?id=", Application.openedURL);
		main.Privacypolicy();
		Assert.Contains("privacy-policy", Application.openedURL);
		main.MoreGames();
		Assert.Contains("dev?id=", Application.openedURL);
	}

	static Tutorial BuildTutorial()
	{
		Tutorial tutorial = Add<Tutorial>();
		// The pages and the tutorial panel start off; the one frame run here lets Start decide
		// whether to show them.
		tutorial.tutorial = new[] { Obj("page1", false), Obj("page2", false), Obj("page3", false) };
		tutorial.MainPanel = Obj("MainPanel", false);
		Host.Run(0.02f);
		return tutorial;
	}

	[Fact]
	public void TutorialShowsOnFirstRunOnly()
	{
		Tutorial tutorial = BuildTutorial();
		Assert.True(tutorial.MainPanel.activeSelf);
		Assert.True(tutorial.tutorial[0].activeSelf);
		// Three presses of func11 end with the third page alone showing. cont then removes the
		// panel between 0.9 and 1.1 s later.
		for (int i = 0; i < 3; i++) tutorial.func11();
		Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(tutorial.tutorial, p => p.activeSelf));
		tutorial.cont();
		Host.Run(0.9f);
		Assert.NotNull(GameObject.Find("MainPanel"));
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("MainPanel"));

		// Nothing is reset in between, so this second tutorial counts as a later run and keeps its
		// panel off.
		Assert.False(BuildTutorial().MainPanel.activeSelf);
	}
}
