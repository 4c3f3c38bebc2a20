// The host's part of the game, run on the stand-ins in stubs/: it builds the scenes of one route
// through the game as the engine would, runs frames, presses the player's buttons and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using admob;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	// What the current scene shows: its panels and locks, and its texts.
	static readonly List<GameObject> panels = new List<GameObject>();
	static readonly List<Text> texts = new List<Text>();

	/// <summary>
	/// Lists the object so Show reports it as on or off. Panels start inactive unless asked
	/// otherwise, as the level locks are.
	/// </summary>
	static GameObject Panel(string name, bool active = false)
	{
		GameObject panel = new GameObject(name);
		panel.SetActive(active);
		panels.Add(panel);
		return panel;
	}

	/// <summary>
	/// Creates an object with a Text and lists it so Show prints its text.
	/// </summary>
	static Text Label(string name)
	{
		Text text = new GameObject(name).AddComponent<Text>();
		texts.Add(text);
		return text;
	}

	/// <summary>
	/// Starts each scene builder by emptying the lists left from the previous scene. The script's
	/// Awake runs at once because the new object is active, so only Start, on the first frame, sees
	/// the fields filled in afterwards.
	/// </summary>
	static T Script<T>(string name) where T : MonoBehaviour, new()
	{
		panels.Clear();
		texts.Clear();
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// Four blank textures, one per colour, so any livery index from 0 to 3 has a texture to pick.
	/// </summary>
	static Texture[] Liveries() { return Enumerable.Range(0, 4).Select(i => new Texture()).ToArray(); }

	static void MainNew()
	{
		Main main = Script<Main>("Main");
		main.SettingPanel = Panel("SettingPanel");
		main.mainpanel = Panel("mainpanel", true);
		main.LoadingPanel = Panel("LoadingPanel");
		main.backbtn = new GameObject("backbtn");
		main.On = new GameObject("On").AddComponent<Button>();
		main.Off = new GameObject("Off").AddComponent<Button>();
	}

	static void TrainSelection()
	{
		TrainSelection shop = Script<TrainSelection>("TrainSelection");
		shop.Body1 = new GameObject("Body1");
		shop.Body1.AddComponent<MeshRenderer>();
		shop.selectButton = Panel("selectButton");
		shop.buyButton = Panel("buyButton");
		shop.Locker = Panel("Locker");
		shop.TrainColor = Liveries();
		shop.LockerAmount = Label("price");
		shop.TotalAmount = Label("coins");
	}

	static void LevelSelection()
	{
		LevelSelection list = Script<LevelSelection>("LevelSelection");
		list.lock2 = Panel("lock2", true); list.lock3 = Panel("lock3", true); list.lock4 = Panel("lock4", true);
		list.lock5 = Panel("lock5", true); list.lock6 = Panel("lock6", true); list.lock7 = Panel("lock7", true);
		list.lock8 = Panel("lock8", true); list.lock9 = Panel("lock9", true); list.lock10 = Panel("lock10", true);
		list.loadingPanel = Panel("loadingPanel");
	}

	/// <summary>
	/// Builds the first level: a 120-second countdown, one train body with four colours, and a
	/// train whose throttle runs to 10 along three waypoints.
	/// </summary>
	static void Scene1()
	{
		GameManager manager = Script<GameManager>("GameManager");
		manager.PausePanel = Panel("PausePanel");
		manager.QuitPanel = Panel("QuitPanel");
		manager.Completepanel = Panel("Completepanel");
		manager.lvlfail = Panel("lvlfail");
		manager.timeLeft = 120;
		manager.timeText = Label("countdown");
		GameObject body = new GameObject("Body");
		body.AddComponent<MeshRenderer>();
		manager.BodyT1 = new[] { body };
		manager.BodyColor1 = Liveries();

		GameObject train = new GameObject("Train");
		train.AddComponent<AudioSource>();
		train.AddComponent<NavMeshAgent>();
		nav drive = train.AddComponent<nav>();
		drive.cam1 = new GameObject("cam1").AddComponent<Camera>();
		drive.cam2 = new GameObject("cam2").AddComponent<Camera>();
		drive.DestPart = new GameObject("DestPart");
		drive.DestPart2 = new GameObject("DestPart2");
		drive.slid = new GameObject("throttle").AddComponent<Slider>();
		drive.slid.maxValue = 10;
		// Turns each point into a named object at that position. The last one, (10, 0, 60), is the
		// point that the drive loop in Main waits for.
		drive.targetnew = new[] { new Vector3(0, 0, 20), new Vector3(10, 0, 30), new Vector3(10, 0, 60) }.Select((p, i) =>
		{
			GameObject point = new GameObject("waypoint" + i);
			point.transform.position = p;
			return point;
		}).ToArray();
		LvlComplete complete = train.AddComponent<LvlComplete>();
		// LvlComplete gets the manager's own complete panel rather than a second one.
		complete.lvlcomplete = manager.Completepanel;
		complete.train1 = Panel("Train1", true);
		complete.train2 = Panel("Train2");
		complete.cash = Label("cash");
	}

	/// <summary>
	/// Takes the first active object with that name; if none is active, GameObject.Find gives null
	/// and this throws.
	/// </summary>
	static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	static void Show(string moment)
	{
		Console.WriteLine("[" + Application.loadedLevelName + "] " + moment);
		Console.WriteLine("  on:      " + string.Join(", ", panels.Where(p => p.activeSelf).Select(p => p.name)));
		Console.WriteLine("  off:     " + string.Join(", ", panels.Where(p => !p.activeSelf).Select(p => p.name)));
		Console.WriteLine("  texts:   " + string.Join(", ", texts.Select(t => t.gameObject.name + " \"" + t.text + "\"")));
		Console.WriteLine("  banners: " + string.Join(", ", Admob.Instance().banners));
	}

	static void Main()
	{
		// Scenes must be registered before the first load. Their order sets the build indices,
		// from MainNew at 0 to Scene1 at 3.
		Host.Register("MainNew", MainNew);
		Host.Register("TrainSelection", TrainSelection);
		Host.Register("LevelSelection", LevelSelection);
		Host.Register("Scene1", Scene1);

		// The load waits until the end of the first frame that Run plays, and only then does
		// MainNew's builder run.
		Application.LoadLevel("MainNew");
		// Run(1) plays 50 frames of 0.02 s and Run(4.5f) another 225, so the menu is shown 5.5 s
		// in, after the five-second loading screen.
		Host.Run(1);
		Show("loading");
		Host.Run(4.5f);
		Show("menu");
		// A button that changes scene takes effect only at the end of the next frame, so a short
		// Run comes before each Show.
		Find<Main>("Main").play();
		Host.Run(0.1f);
		Show("shop");
		Find<TrainSelection>("TrainSelection").NextTruckcolor();
		Host.Run(0.1f);
		Show("next livery");
		Find<TrainSelection>("TrainSelection").PreviousTruckcolor();
		Host.Run(0.1f);
		Show("previous livery");
		Find<TrainSelection>("TrainSelection").Select();
		Host.Run(0.1f);
		Show("level list");
		Find<LevelSelection>("LevelSelection").Levels("Scene1");
		Host.Run(0.1f);
		Show("level 1 picked");
		Host.Run(5);
		Show("level 1");

		nav train = Find<nav>("Train");
		// Half of the range of 10. Frames run before TrainSpeed is pressed, in the same order as
		// the driving test.
		train.slid.value = 5;
		Host.Run(0.1f);
		train.TrainSpeed();
		Vector3 last = train.targetnew.Last().transform.position;
		// Drives in 0.1 s steps (five frames each) for at most 600 steps, which is 60 s. It stops
		// once the train is within 1e-5 of the last waypoint, as the != operator of Vector3 counts
		// it.
		for (int i = 0; i < 600 && train.transform.position != last; i++) Host.Run(0.1f);
		Show("train at " + train.transform.position + ", last waypoint " + last);
		// Stands in for the collision at the finish. SendMessage calls OnTriggerEnter with the new
		// collider on each of the train's scripts that has that method, and the finish object is
		// tagged cmplt.
		train.gameObject.SendMessage("OnTriggerEnter", new GameObject("finish") { tag = "cmplt" }.AddComponent<Collider>());
		// 9.1 s covers the nine-second wait before the complete panel appears.
		Host.Run(9.1f);
		Show("level complete");
		// Nxt leads back to the level list, which the last Show prints.
		Find<GameManager>("GameManager").Nxt();
		Host.Run(0.1f);
		Show("level list");
	}
}
