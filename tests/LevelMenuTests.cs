/*
 * Tests the level's GameManager: the saved livery on the train bodies, the countdown text and the
 * fail panel at zero, pause and resume, and the buttons that reload, go to the level list or menu,
 * or quit. BuildLevel fills the manager's fields after adding it, so they are in place when Start
 * runs on the first frame.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class LevelMenuTests : SceneTest
{
	static GameManager BuildLevel(float timeLeft = 60)
	{
		GameManager manager = Wire(Add<GameManager>(), false);
		manager.timeLeft = timeLeft;
		manager.timeText = Add<Text>("timeText");
		manager.BodyT1 = new[] { Obj("body1"), Obj("body2") };
		foreach (GameObject body in manager.BodyT1) body.AddComponent<MeshRenderer>();
		manager.BodyColor1 = Textures(4);
		return manager;
	}

	[Fact]
	public void SavedLiveryIsOnTheTrain()
	{
		// Livery 2 is saved before the level starts, so every body gets the third of the four
		// textures.
		PlayerPrefs.SetInt("TrainColor", 2);
		GameManager manager = BuildLevel();
		Host.Run(0.02f);
		foreach (GameObject body in manager.BodyT1)
			Assert.Same(manager.BodyColor1[2], body.GetComponent<MeshRenderer>().material.mainTexture);
	}

	[Fact]
	public void CountdownShowsWholeSecondsAndFailsAtZero()
	{
		// Starting from 3, 0.6 s leaves about 2.4, shown as "2". With time false the count holds
		// for a second. Another 2.3 s leaves about 0.1, shown as "0", and the fail panel shows
		// only after the count has passed zero.
		GameManager manager = BuildLevel(3);
		Host.Run(0.6f);
		Assert.Equal("2", manager.timeText.text);
		GameManager.time = false;
		Host.Run(1);
		Assert.Equal("2", manager.timeText.text);
		GameManager.time = true;
		Host.Run(2.3f);
		Assert.Equal("0", manager.timeText.text);
		Assert.False(manager.lvlfail.activeSelf);
		Host.Run(0.2f);
		Assert.True(manager.lvlfail.activeSelf);
	}

	[Fact]
	public void PauseFreezesTheGameAndAPauseAfterAResumeShowsAnAd()
	{
		// Paused 1.5 s into 10, the text holds "8" through five paused seconds, and it reads "7" a
		// second after resume. The first pause shows no ad; the second, which follows a resume,
		// shows one.
		GameManager manager = BuildLevel(10);
		Host.Run(1.5f);
		manager.pause();
		Assert.True(manager.PausePanel.activeSelf);
		Assert.True(AudioListener.pause);
		Host.Run(5);
		Assert.Equal("8", manager.timeText.text);
		Assert.Equal(0, Advertisement.shown);
		manager.resume();
		Assert.False(manager.PausePanel.activeSelf);
		Assert.False(AudioListener.pause);
		Host.Run(1);
		Assert.Equal("7", manager.timeText.text);
		manager.pause();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Advertisement.shown);
	}

	[Fact]
	public void RestartNextMainMenuAndQuit()
	{
		int builds = 0;
		GameManager manager = null;
		// Restart reloads the same level, so its builder runs twice. Each later step builds a new
		// manager because the load before destroyed the old one.
		Load("Scene3", () => { builds++; manager = BuildLevel(); });
		manager.restart();
		Host.Run(0.02f);
		Assert.Equal(("Scene3", 2), (Application.loadedLevelName, builds));
		manager.Nxt();
		Host.Run(0.02f);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		manager = BuildLevel();
		manager.main();
		Host.Run(0.02f);
		Assert.Equal("MainNew", Application.loadedLevelName);
		// main() leaves adMobBool set, which the menu reads on its next visit.
		Assert.True(GameManager.adMobBool);
		manager = BuildLevel();
		manager.QuitPanel.SetActive(true);
		manager.No();
		Assert.False(manager.QuitPanel.activeSelf);
		manager.Yes();
		Assert.True(Application.quitRequested);
	}
}
