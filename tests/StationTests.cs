/*
 * Tests the station, signal and scenery scripts, each built with the SceneTest helpers and driven
 * by Trigger calls carrying a tag. Host.Run steps bracket each expected moment: one step ends just
 * before it and a short step goes just past it. Several tests set GameManager.time before
 * triggering and check it afterwards, because the scripts clear and restore this shared flag. At
 * and Walker place characters and give them the Animator whose Walk and Idel flags the assertions
 * read.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StationTests : SceneTest
{
	/// <summary>
	/// Places a new active object at (x, 0, z), so positions and directions of movement can be
	/// checked exactly.
	/// </summary>
	static GameObject At(string name, float x, float z = 0)
	{
		GameObject o = Obj(name);
		o.transform.position = new Vector3(x, 0, z);
		return o;
	}

	static Animator Walker(GameObject character)
	{
		return character.AddComponent<Animator>();
	}

	[Fact]
	public void PassengersBoardAndAreClearedAway()
	{
		// The man starts at x=0 and the train cube at x=5; the woman, in character1, starts at
		// z=2.
		charaMoveTrain board = Wire(Add<charaMoveTrain>("Train"));
		board.Traincube.transform.position = new Vector3(5, 0, 0);
		board.character = new[] { At("man", 0) };
		board.a = new[] { Walker(board.character[0]) };
		board.character1 = new[] { At("woman", 0, 2) };
		board.a1 = new[] { Walker(board.character1[0]) };
		Host.Run(0.02f);
		GameManager.time = true;
		Trigger(board, "ChMove");
		// Nothing changes by 0.42 seconds after ChMove. By 0.62 seconds the man walks and
		// GameManager.time is cleared, while the woman stays at (0,0,2).
		Host.Run(0.4f);
		Assert.False(board.a[0].GetBool("Walk"));
		Assert.True(GameManager.time);
		Host.Run(0.2f);
		Assert.True(board.a[0].GetBool("Walk") && !board.a[0].GetBool("Idel"));
		Assert.False(GameManager.time);
		Assert.False(board.a1[0].GetBool("Walk"));
		Assert.Equal(new Vector3(0, 0, 2), board.character1[0].transform.position);
		// Six more seconds are enough to cover the 5 units from x=0 to the cube, so the man is
		// expected to stand exactly on Traincube.
		Host.Run(6);
		Assert.Equal(board.Traincube.transform.position, board.character[0].transform.position);

		charadestroy clear = Wire(Add<charadestroy>("Train"));
		clear.barear.AddComponent<Animation>();
		clear.character = board.character;
		clear.character1 = board.character1;
		// On "dest" the man is still active at 0.06 seconds and hidden by 0.12 seconds. The
		// barrier plays, plan is hidden, time is restored, and character1 is left active.
		Trigger(clear, "dest");
		Host.Run(0.06f);
		Assert.True(board.character[0].activeSelf);
		Host.Run(0.06f);
		Assert.False(board.character[0].activeSelf);
		Assert.True(clear.barear.GetComponent<Animation>().IsPlaying("barear"));
		Assert.False(clear.plan.activeSelf);
		Assert.True(GameManager.time);
		Assert.True(board.character1[0].activeSelf);
	}

	[Fact]
	public void PassengersAlightToTheirCube()
	{
		CharacterMoveDES alight = Wire(Add<CharacterMoveDES>("Train"));
		alight.cubeT.transform.position = new Vector3(0, 0, 3);
		alight.character = new[] { At("man", 0) };
		alight.a = new[] { Walker(alight.character[0]) };
		Host.Run(0.02f);
		GameManager.time = true;
		// The man walks from (0,0,0) toward cubeT at (0,0,3). He starts between 0.06 and 0.12
		// seconds after ChMove, and after 4 seconds he is expected there facing +z, that is
		// (0,0,1).
		Trigger(alight, "ChMove");
		Host.Run(0.06f);
		Assert.True(GameManager.time);
		Host.Run(0.06f);
		Assert.False(GameManager.time);
		Assert.True(alight.a[0].GetBool("Walk"));
		Host.Run(4);
		Assert.Equal(alight.cubeT.transform.position, alight.character[0].transform.position);
		Assert.Equal(new Vector3(0, 0, 1), alight.character[0].transform.forward);
	}

	[Fact]
	public void TrainSettingSwapsTrainsAndShowsTheImage()
	{
		// All wired objects start inactive, and only Train1 is turned on to match the scene's
		// starting state.
		TrainSetting setting = Wire(Add<TrainSetting>("Train"), false);
		setting.cam1 = Add<Camera>("cam1");
		setting.cam2 = Add<Camera>("cam2");
		setting.Train1.SetActive(true);
		Host.Run(0.02f);
		// ChMove swaps trains and cameras at once. After image1, imag is shown at 1.4 seconds and
		// hidden by 1.6 seconds.
		Trigger(setting, "ChMove");
		Assert.False(setting.Train1.activeSelf || setting.cam1.enabled);
		Assert.True(setting.Train2.activeSelf && setting.cam2.enabled);
		Trigger(setting, "image1");
		Host.Run(1.4f);
		Assert.True(setting.imag.activeSelf);
		Host.Run(0.2f);
		Assert.False(setting.imag.activeSelf);
	}

	[Fact]
	public void TimedStopSwapsTheTrainAndOpensTheBarrier()
	{
		ImageAndTrain stop = Wire(Add<ImageAndTrain>("Train"));
		stop.imageA.SetActive(false);
		stop.Train2.SetActive(false);
		stop.cubeEnd.SetActive(false);
		stop.cam.AddComponent<Animation>();
		stop.barear.AddComponent<Animation>();
		GameManager.time = true;
		Trigger(stop, "tar");
		// Timeline after "tar": the image is shown from before 2.9 seconds until 3.1 seconds. The
		// trains swap between 4.9 and 5.1 seconds, with the camera animation playing and time
		// cleared. The animation has stopped by 9.1 seconds. The plan shows at 14.9 seconds, and
		// by 15.1 seconds the barrier plays, time returns, cubestart is gone and cubeEnd is shown.
		Host.Run(2.9f);
		Assert.True(stop.imageA.activeSelf);
		Host.Run(0.2f);
		Assert.False(stop.imageA.activeSelf);
		Host.Run(1.8f);
		Assert.True(stop.Train1.activeSelf);
		Host.Run(0.2f);
		Assert.True(stop.Train2.activeSelf && !stop.Train1.activeSelf);
		Assert.True(stop.cam.GetComponent<Animation>().IsPlaying("Traincam"));
		Assert.False(GameManager.time);
		Host.Run(4);
		Assert.False(stop.cam.GetComponent<Animation>().IsPlaying("Traincam"));
		Host.Run(5.8f);
		Assert.True(stop.plan.activeSelf);
		Host.Run(0.2f);
		Assert.True(stop.barear.GetComponent<Animation>().IsPlaying("barear"));
		Assert.False(stop.plan.activeSelf);
		Assert.True(GameManager.time);
		Assert.Null(GameObject.Find("cubestart"));
		Assert.True(stop.cubeEnd.activeSelf);
	}

	[Fact]
	public void HeldStopKeepsTheTrainStillThenBringsItBackAndOpensTheBarrier()
	{
		// nav.agent is static, so it is set before the script is built; no trigger is sent.
		nav.agent = Add<NavMeshAgent>("Train");
		nav.agent.speed = 4;
		passenger stop = Wire(Add<passenger>());
		stop.slid = Add<Slider>("throttle");
		stop.slid.value = 3;
		stop.Train1.SetActive(false);
		stop.barear.AddComponent<Animation>();
		// By 5.9 seconds the throttle and the agent speed are both 0 and Train1 is still hidden.
		// Train1 returns by 6.1 seconds, the plan shows at 7.9 seconds, and the barrier opens by
		// 8.1 seconds.
		Host.Run(5.9f);
		Assert.Equal((0f, 0f), (stop.slid.value, nav.agent.speed));
		Assert.False(stop.Train1.activeSelf);
		Host.Run(0.2f);
		Assert.True(stop.Train1.activeSelf && !stop.Train2.activeSelf);
		Host.Run(1.8f);
		Assert.True(stop.plan.activeSelf);
		Host.Run(0.2f);
		Assert.True(stop.barear.GetComponent<Animation>().IsPlaying("barear"));
		Assert.False(stop.plan.activeSelf);
	}

	[Fact]
	public void CrossingLightsTurnRedThenGreenThenGo()
	{
		LightTrigger lights = Wire(Add<LightTrigger>("Train"));
		Host.Run(0.02f);
		Trigger(lights, "cube1");
		Assert.True(lights.SpotLightR.activeSelf && !lights.SpotLightG.activeSelf);
		// Green replaces red between 4.9 and 5.1 seconds, and the green object is destroyed
		// between 9.9 and 10.1 seconds.
		Host.Run(4.9f);
		Assert.True(lights.SpotLightR.activeSelf);
		Host.Run(0.2f);
		Assert.True(lights.SpotLightG.activeSelf && !lights.SpotLightR.activeSelf);
		Host.Run(4.8f);
		Assert.NotNull(GameObject.Find("SpotLightG"));
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("SpotLightG"));
		// The red light, turned on again, is destroyed between 4.8 and 5.0 seconds later. No log
		// line may start with Unity's failed-Invoke prefix.
		lights.SpotLightR.SetActive(true);
		Host.Run(4.8f);
		Assert.NotNull(GameObject.Find("SpotLightR"));
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("SpotLightR"));
		Assert.DoesNotContain(Debug.logs, l => l.StartsWith("Trying to Invoke"));
	}

	[Fact]
	public void LightsAndOncomingTrainsActOnThePairOrSetEachTriggerNamed()
	{
		LightTrigger lights = Wire(Add<LightTrigger>("Train"));
		hurdel trains = Add<hurdel>("Train2");
		trains.RedTrain = new[] { Obj("red1", false) };
		trains.RedTrain2 = new[] { Obj("red2", false) };
		trains.RedTrain3 = new GameObject[0];
		trains.RedTrain4 = new GameObject[0];
		Host.Run(0.02f);
		// The first pair and RedTrain start at t=0; the second pair and RedTrain2 start at t=2.
		Trigger(lights, "cube1");
		Trigger(trains, "abc");
		Host.Run(2);
		Trigger(lights, "cube2");
		Trigger(trains, "abc1");
		Assert.True(trains.RedTrain[0].activeSelf && trains.RedTrain2[0].activeSelf);
		// At 5.1 seconds only the first pair has turned green; the second pair, started 2 seconds
		// later, is still red.
		Host.Run(3.1f);
		Assert.True(lights.SpotLightG.activeSelf && !lights.SpotLightR.activeSelf);
		Assert.True(lights.SpotLightR2.activeSelf && !lights.SpotLightG2.activeSelf);
		// At 15.1 seconds red1 is gone but red2, started at t=2, is still present until it goes by
		// 17.1 seconds. The first red light is already gone at this point, while the second
		// remains until then.
		Host.Run(10);
		Assert.Null(GameObject.Find("red1"));
		Assert.NotNull(GameObject.Find("red2"));
		Assert.Null(GameObject.Find("SpotLightG"));
		Assert.Null(GameObject.Find("SpotLightG2"));
		lights.SpotLightR.SetActive(true);
		lights.SpotLightR2.SetActive(true);
		Assert.Null(GameObject.Find("SpotLightR"));
		Assert.NotNull(GameObject.Find("SpotLightR2"));
		Host.Run(2);
		Assert.Null(GameObject.Find("red2"));
		Assert.Null(GameObject.Find("SpotLightR2"));
	}

	[Fact]
	public void SignalIsClearedByAnyTrigger()
	{
		destroy signal = Wire(Add<destroy>("Train"));
		signal.GreenL.SetActive(false);
		// Any tag removes P1 and P2 and switches the signal from red to green.
		Trigger(signal, "anything");
		Assert.Null(GameObject.Find("P1"));
		Assert.Null(GameObject.Find("P2"));
		Assert.True(signal.GreenL.activeSelf && !signal.RedL.activeSelf);
	}

	[Fact]
	public void SignalLightFlashesAfterItsWaits()
	{
		SignalLight signal = Add<Light>("Light").gameObject.AddComponent<SignalLight>();
		// With both waits set to 1, the light is on at 1 second, off at 1.1 seconds and on again
		// by 2.1 seconds.
		signal.minwait = signal.maxwait = 1;
		Light light = signal.GetComponent<Light>();
		Host.Run(1);
		Assert.True(light.enabled);
		Host.Run(0.1f);
		Assert.False(light.enabled);
		Host.Run(1);
		Assert.True(light.enabled);
	}

	[Fact]
	public void OncomingTrainsShowAndGoAfterFifteenSeconds()
	{
		hurdel trains = Add<hurdel>("Train");
		trains.RedTrain = new[] { Obj("red1", false), Obj("red1b", false) };
		Host.Run(0.02f);
		// "abc" turns on every RedTrain entry, including the second, and all of them are destroyed
		// between 14.9 and 15.1 seconds.
		Trigger(trains, "abc");
		Assert.True(trains.RedTrain[1].activeSelf);
		Host.Run(14.9f);
		Assert.NotNull(GameObject.Find("red1b"));
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("red1"));
		Assert.Null(GameObject.Find("red1b"));
	}

	[Fact]
	public void FollowersHeadForTheirTargets()
	{
		hurdleTrain follower = Wire(Add<hurdleTrain>("RedTrain"));
		follower.gameObject.AddComponent<NavMeshAgent>();
		ManCam man = Wire(Add<ManCam>("Man"));
		man.gameObject.AddComponent<NavMeshAgent>();
		Host.Run(0.02f);
		// The targets move after the first frame, yet the destinations match them, so the targets
		// are expected to be followed every frame. The RedTrain object is gone by 10.12 seconds.
		follower.target.transform.position = new Vector3(0, 0, 7);
		man.target.transform.position = new Vector3(4, 0, 0);
		Host.Run(9.9f);
		Assert.Equal(new Vector3(0, 0, 7), follower.GetComponent<NavMeshAgent>().destination);
		Assert.Equal(new Vector3(4, 0, 0), man.GetComponent<NavMeshAgent>().destination);
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("RedTrain"));
	}

	[Fact]
	public void SceneryMovesAndTurns()
	{
		// These named cubes exist before the scripts are built. Mover's Cube is expected at the
		// first one after 1 second and at the second after 2 seconds.
		At("Cubechk", 9);
		At("Cube (5)", 9, 9);
		Move mover = Wire(Add<Move>());
		mover.Target = new Transform[2];
		charactermove walker = Wire(Add<charactermove>());
		// The walker is near x=1 at both checks but faces +x, toward cubeA at x=2, first, and then
		// -x, toward cubeB at x=0.
		walker.cube = new[] { At("cubeA", 2), At("cubeB", 0) };
		Rotation spinner = Wire(Add<Rotation>());
		Host.Run(1);
		Assert.Equal(new Vector3(9, 0, 0), mover.Cube.transform.position);
		Assert.Equal(1, walker.character.transform.position.x, 1);
		Assert.Equal(1, walker.character.transform.forward.x, 2);
		Host.Run(1);
		Assert.Equal(new Vector3(9, 0, 9), mover.Cube.transform.position);
		Assert.Equal(1, walker.character.transform.position.x, 1);
		Assert.Equal(-1, walker.character.transform.forward.x, 2);
		Assert.Equal(100, spinner.lockRotate.transform.eulerAngles.z, 2);
	}

	[Fact]
	public void RainStartsOnTar()
	{
		rain rain = Wire(Add<rain>());
		rainAct rainAct = Wire(Add<rainAct>());
		Host.Run(0.02f);
		// Rain stays hidden until "tar", and both scripts turn it on at once.
		Assert.False(rain.rainchk.activeSelf || rainAct.rain.activeSelf);
		Trigger(rain, "tar");
		Trigger(rainAct, "tar");
		Assert.True(rain.rainchk.activeSelf && rainAct.rain.activeSelf);
	}

	[Fact]
	public void HornStopsItsOwnSourceAndPlaysTheHorn()
	{
		AudioSource own = Add<AudioSource>("Train");
		own.Play();
		HORN horn = own.gameObject.AddComponent<HORN>();
		horn.TrainHorn = Add<AudioSource>("TrainHorn");
		// The first frame stops the source on the horn's own object; hornsound then plays
		// TrainHorn.
		Host.Run(0.02f);
		Assert.False(own.isPlaying);
		horn.hornsound();
		Assert.True(horn.TrainHorn.isPlaying);
	}

	[Fact]
	public void FillRingDrainsOverFiveSeconds()
	{
		FillCircle ring = Add<Image>("ring").gameObject.AddComponent<FillCircle>();
		ring.timetxt = Add<Text>("timetxt");
		// The fill drains linearly over 5 seconds: after 2.5 seconds it is at 1 - 2.5/5 = 0.5, and
		// after 5.5 seconds it is at or below 0.
		ring.Timef = 100;
		Host.Run(2.5f);
		Assert.Equal(0.5f, ring.GetComponent<Image>().fillAmount, 2);
		Assert.Equal("98%", ring.timetxt.text);
		Host.Run(3);
		Assert.True(ring.GetComponent<Image>().fillAmount <= 0);
		Assert.Equal("95%", ring.timetxt.text);
	}

	[Fact]
	public void SliderSwapLastsTwoAndAHalfSeconds()
	{
		NEWSlidCON swap = Wire(Add<NEWSlidCON>("Train"));
		Host.Run(0.02f);
		// S2 replaces S1 for at least 2.42 seconds, and S1 is back by 2.62 seconds.
		Trigger(swap, "cubs");
		Host.Run(2.4f);
		Assert.True(swap.S2.activeSelf && !swap.S1.activeSelf);
		Host.Run(0.2f);
		Assert.True(swap.S1.activeSelf && !swap.S2.activeSelf);
	}

	[Fact]
	public void TagsTheScriptsDoNotTestDoNothing()
	{
		NEWSlidCON swap = Wire(Add<NEWSlidCON>("Train"));
		rain rain = Wire(Add<rain>());
		TrainSetting setting = Wire(Add<TrainSetting>("Train"));
		setting.cam1 = Add<Camera>("cam1");
		setting.cam2 = Add<Camera>("cam2");
		Host.Run(0.02f);
		// An "Untagged" trigger leaves the default state of each of the three scripts unchanged.
		foreach (Component script in new Component[] { swap, rain, setting }) Trigger(script, "Untagged");
		Assert.True(swap.S1.activeSelf && !rain.rainchk.activeSelf && setting.Train1.activeSelf);
	}
}
