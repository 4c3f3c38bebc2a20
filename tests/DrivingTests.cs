using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : SceneTest
{
	/// <summary>
	/// Pairs the values as x and z of points at y = 0. For example, Route("main", 0, 10, 10, 10)
	/// gives main0 at (0, 0, 10) and main1 at (10, 0, 10). An odd last value is dropped because
	/// Length / 2 rounds down.
	/// </summary>
	static GameObject[] Route(string name, params float[] xz)
	{
		return Enumerable.Range(0, xz.Length / 2).Select(i => Obj(name + i)).Select((o, i) => { o.transform.position = new Vector3(xz[2 * i], 0, xz[2 * i + 1]); return o; }).ToArray();
	}

	/// <summary>
	/// Gives the train a four-point main route and three one-point side routes (left, right and
	/// back), which the junction test tells apart by name.
	/// </summary>
	static nav BuildTrain()
	{
		nav train = Wire(Add<nav>("Train"));
		train.gameObject.AddComponent<AudioSource>();
		train.gameObject.AddComponent<NavMeshAgent>();
		train.cam1 = Add<Camera>("cam1");
		train.cam2 = Add<Camera>("cam2");
		train.slid = Add<Slider>("throttle");
		train.slid.maxValue = 10;
		train.targetnew = Route("main", 0, 10, 10, 10);
		train.targetnew2 = Route("left", -10, 0);
		train.targetnew3 = Route("right", 10, 0);
		train.targetnew4 = Route("back", 0, -10);
		Host.Run(0.02f);
		return train;
	}

	[Fact]
	public void ThrottleDrivesTheTrainAlongItsWaypointsAndCamerasSwitch()
	{
		nav train = BuildTrain();
		Assert.True(train.GetComponent<AudioSource>().isPlaying);
		Assert.True(train.cam2.enabled);
		train.slid.value = 5;
		Host.Run(0.02f);
		train.TrainSpeed();
		float nearest = 99;
		for (int i = 0; i < 100; i++)
		{
			Host.Run(0.02f);
			nearest = System.Math.Min(nearest, Vector3.Distance(train.transform.position, train.targetnew[0].transform.position));
		}
		// 100 frames make two seconds at throttle 5; the train must pass within 3.2 of the first
		// waypoint in that time.
		Assert.True(nearest < 3.2f);
		Assert.False(train.cam1.enabled);
		Host.Run(1.1f);
		Assert.True(train.cam1.enabled);
		Assert.False(train.cam2.enabled);
		Assert.False(train.DestPart.activeSelf);
		// Two more seconds bring the train exactly onto the second waypoint, which is also the
		// agent's destination by then.
		Host.Run(2);
		Assert.Equal(train.targetnew[1].transform.position, train.transform.position);
		Assert.Equal(train.targetnew[1].transform.position, nav.agent.destination);
	}

	[Fact]
	public void AgentSpeedFollowsTheThrottleWithTwoAtLeastOnceMovingUntilTheBrake()
	{
		nav train = BuildTrain();
		// Expected pairs of throttle and agent speed: 0 gives 0, 1.5 gives 2, 5 gives 5 and 1
		// gives 2. Each is checked one frame after the slider is set.
		float[] throttle = { 0, 1.5f, 5, 1 };
		float[] speed = { 0, 2, 5, 2 };
		for (int i = 0; i < throttle.Length; i++)
		{
			train.slid.value = throttle[i];
			Host.Run(0.02f);
			Assert.Equal(speed[i], nav.agent.speed);
		}
		// The brake zeroes the slider itself, so the next frame stops the agent. Raising the
		// throttle to 1 again moves it at 2.
		train.TrainBreak();
		Assert.Equal(0, train.slid.value);
		Host.Run(0.02f);
		Assert.Equal(0, nav.agent.speed);
		train.slid.value = 1;
		Host.Run(0.02f);
		Assert.Equal(2, nav.agent.speed);
	}

	[Fact]
	public void LeverSlidersSetLeftAndRightFlagsAndCentreAfterTheDrag()
	{
		SliderLR lever = BuildLever();
		SliderLR1 lever1 = Add<Slider>("lever1").gameObject.AddComponent<SliderLR1>();
		lever1.slid = lever1.GetComponent<Slider>();
		lever1.slid.maxValue = 10;
		// After one frame the lever sits at 5, the middle of 0..10, with neither flag set. Values
		// of 8 and 2 then set the flags on opposite sides for the two lever classes.
		Host.Run(0.02f);
		Assert.Equal(5, lever.slid.value);
		Assert.False(SliderLR.left || SliderLR.Right);
		lever.slid.value = 8;
		lever1.slid.value = 2;
		Host.Run(0.02f);
		Assert.True(SliderLR.Right && !SliderLR.left);
		Assert.True(SliderLR1.left1 && !SliderLR1.Right2);
		lever.OnEndDrag1();
		lever1.OnEndDrag1();
		Assert.Equal(5, lever.slid.value);
		Assert.False(SliderLR.left || SliderLR.Right || SliderLR1.left1 || SliderLR1.Right2);
		lever.slid.value = 2;
		Host.Run(0.02f);
		Assert.True(SliderLR.left && !SliderLR.Right);
	}

	static SliderLR BuildLever()
	{
		SliderLR lever = Add<Slider>("lever").gameObject.AddComponent<SliderLR>();
		lever.slid = lever.GetComponent<Slider>();
		lever.slid.maxValue = 10;
		return lever;
	}

	// Drives a train onto a junction with the lever at the given value; returns the route it then takes.
	GameObject[] Junction(bool byDefaultLeft, float leverValue, int countPathChange)
	{
		// Reset first, because one test calls this five times and each call needs a fresh scene
		// and fresh static state.
		Host.Reset();
		nav train = BuildTrain();
		SliderLR lever = BuildLever();
		PathChange junction = Add<PathChange>("junction");
		junction.IsByDefaultLeft = byDefaultLeft;
		junction.countPathChange = countPathChange;
		Host.Run(0.02f);
		lever.slid.value = leverValue;
		Trigger(junction, "tar");
		// The junction must still exist 5.9 s after the trigger and be gone 0.2 s later, so it
		// removes itself about six seconds after the train passes.
		Host.Run(5.9f);
		Assert.NotNull(GameObject.Find("junction"));
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("junction"));
		return train.MainTarget;
	}

	[Fact]
	public void JunctionSwitchesTheRouteOnlyWhenTheLeverPointsAwayFromItsDefault()
	{
		// The lever at 8 points right and at 2 points left. The route changes only when the lever
		// disagrees with the junction's default: left route, right route, or the back route when
		// countPathChange is 3. When the lever agrees, the train keeps main.
		Assert.Equal("left0", Junction(true, 8, 1)[0].name);
		Assert.Equal("right0", Junction(false, 2, 2)[0].name);
		Assert.Equal("back0", Junction(true, 8, 3)[0].name);
		Assert.Equal("main0", Junction(true, 2, 1)[0].name);
		Assert.Equal("main0", Junction(false, 8, 1)[0].name);
	}

	static LvlComplete BuildComplete()
	{
		LvlComplete complete = Wire(Add<LvlComplete>("Train"));
		complete.lvlcomplete.SetActive(false);
		complete.train2.SetActive(false);
		complete.cash = Add<Text>("cash");
		return complete;
	}

	[Fact]
	public void CompletingALevelUnlocksTheNextPaysAndShowsThePanelAfterNineSeconds()
	{
		// Starts with 1500 coins; completing the level adds 500, giving 2000 both in PlayerPrefs
		// and in the cash text.
		PlayerPrefs.SetInt("abc", 1500);
		LvlComplete complete = null;
		Load("Scene1", () => complete = BuildComplete());
		Trigger(complete, "cmplt");
		Assert.Equal(1, PlayerPrefs.GetInt("lvl2"));
		Assert.Equal(("ACHIEVEMENT_ID_LEVEL_1", 100.0), Social.progress.Single());
		Assert.Equal(2000, PlayerPrefs.GetInt("abc"));
		Assert.Equal("2000", complete.cash.text);
		Assert.False(complete.train1.activeSelf);
		Assert.True(complete.train2.activeSelf);
		// The complete panel appears between 8.9 and 9.1 s after the trigger, together with one
		// Unity Ads ad, paused audio and a frozen time scale.
		Host.Run(8.9f);
		Assert.False(complete.lvlcomplete.activeSelf);
		Host.Run(0.2f);
		Assert.True(complete.lvlcomplete.activeSelf);
		Assert.Equal(1, Advertisement.shown);
		Assert.Equal(0, HZInterstitialAd.shown);
		Assert.True(AudioListener.pause);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void EachLevelUnlocksTheOneAfterItAndReportsItsAchievement()
	{
		for (int level = 1; level <= 10; level++)
		{
			PlayerPrefs.DeleteAll();
			Social.progress.Clear();
			LvlComplete complete = null;
			Load("Scene" + level, () => complete = BuildComplete());
			Trigger(complete, "cmplt");
			// Only the key of the following level is set to 1. Level 10 sets none, since lvl11
			// must stay 0.
			for (int next = 2; next <= 11; next++) Assert.Equal(next == level + 1 && next <= 10 ? 1 : 0, PlayerPrefs.GetInt("lvl" + next));
			Assert.Equal("ACHIEVEMENT_ID_LEVEL_" + level, Social.progress.Single().id);
		}
	}

	[Fact]
	public void ScoreIsPostedOnlyWhenSignedIn()
	{
		LvlComplete complete = BuildComplete();
		// Signed out, the call leaves Social.scores empty, so the score is not reported at all.
		// Signed in, it is reported to LEADERBOARD_ID and a success line is logged.
		complete.postScore(700);
		Assert.Empty(Social.scores);
		Social.localUser.authenticated = true;
		complete.postScore(700);
		Assert.Equal((700L, "LEADERBOARD_ID"), Social.scores.Single());
		Assert.Equal("Score post Success", Debug.logs.Last());
	}

	[Fact]
	public void FailTriggerShowsThePanelAndAHeyzapAdAndFreezes()
	{
		LevelFail fail = Wire(Add<LevelFail>("Train"), false);
		Host.Run(0.02f);
		// A trigger tagged cube1 does nothing; only one tagged Fail shows the panel, with a Heyzap
		// ad rather than a Unity one.
		Trigger(fail, "cube1");
		Assert.False(fail.levelfail.activeSelf);
		Trigger(fail, "Fail");
		Assert.True(fail.levelfail.activeSelf);
		Assert.Equal(1, HZInterstitialAd.shown);
		Assert.Equal(0, Advertisement.shown);
		Assert.True(AudioListener.pause);
		Assert.Equal(0, Time.timeScale);
	}
}
