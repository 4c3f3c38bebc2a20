// Stand-in for the Unity engine's player loop: MonoBehaviour's messages, Invoke and coroutines, and
// Host, which runs frames and loads the scenes that the host program registers by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		bool awoken;
		internal bool started;

		// Calls the named method, with the value where it takes a parameter; a class without it is skipped.
		internal void Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, Methods);
			if (method == null || destroyed) return;
			method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		internal void Wake()
		{
			if (awoken) return;
			awoken = true;
			Call("Awake");
		}

		public void Invoke(string methodName, float time)
		{
			if (GetType().GetMethod(methodName, Methods) == null)
				Debug.Log("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
			else
				Host.Schedule(time, this, () => Call(methodName));
		}

		public void StartCoroutine(IEnumerator routine) { Host.Step(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static string pending;
		static readonly List<(double due, int frame, MonoBehaviour owner, Action act)> timers = new List<(double, int, MonoBehaviour, Action)>();
		static double now;
		static int frame;

		// Registers a scene's builder; the order of first registration is the build index.
		public static void Register(string scene, Action build)
		{
			int index = scenes.FindIndex(s => s.name == scene);
			if (index < 0) scenes.Add((scene, build)); else scenes[index] = (scene, build);
		}

		// Runs frames for the given seconds at the given step, as the engine does.
		public static void Run(float seconds, float step = 0.02f)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0; i--) Frame(step);
		}

		static void Frame(float step)
		{
			frame++;
			Time.deltaTime = step * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Live().Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in Live().Where(b => b.started)) if (behaviour.enabled && behaviour.gameObject.activeSelf) behaviour.Call("Update");
			while (true)
			{
				int next = -1;
				for (int i = 0; i < timers.Count; i++)
					if (timers[i].frame < frame && timers[i].due <= now + 1e-4 && (next < 0 || timers[i].due < timers[next].due)) next = i;
				if (next < 0) break;
				var timer = timers[next];
				timers.RemoveAt(next);
				if (timer.owner == null || !timer.owner.destroyed) timer.act();
			}
			if (pending != null) Load();
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		static void Load()
		{
			string scene = pending;
			pending = null;
			int index = scenes.FindIndex(s => s.name == scene);
			if (index < 0)
			{
				Debug.Log("Scene '" + scene + "' couldn't be loaded");
				return;
			}
			foreach (GameObject o in objects.ToList()) Destroy(o);
			timers.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = scene;
			scenes[index].build();
		}

		internal static void Schedule(float delay, MonoBehaviour owner, Action act) { timers.Add((now + delay, frame, owner, act)); }

		// Runs a coroutine to its next yield, and resumes it after its WaitForSeconds or next frame.
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext()) Schedule(routine.Current is WaitForSeconds wait ? wait.seconds : 0, owner, () => Step(owner, routine));
		}

		internal static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
			{
				objects.Remove(gameObject);
				foreach (Component component in gameObject.components) component.destroyed = true;
			}
			if (obj != null) obj.destroyed = true;
		}

		// Empties the scene and the stand-ins' state, for a fresh start.
		public static void Reset()
		{
			foreach (GameObject o in objects.ToList()) Destroy(o);
			timers.Clear();
			scenes.Clear();
			pending = null;
			now = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
			PlayerPrefs.DeleteAll();
			Debug.logs.Clear();
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
			Application.quitRequested = false;
			Application.openedURL = null;
			Social.localUser.authenticated = false;
			Social.progress.Clear();
			Social.scores.Clear();
			admob.Admob.instance = null;
			Heyzap.HZInterstitialAd.available = false;
			Heyzap.HZInterstitialAd.shown = 0;
			StartApp.StartAppWrapper.loaded = false;
			StartApp.StartAppWrapper.splashShown = false;
			StartApp.StartAppWrapper.adsShown = 0;
			Advertisements.Advertisement.ready = false;
			Advertisements.Advertisement.shown = 0;
		}
	}
}
