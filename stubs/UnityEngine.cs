// Stand-in for the Unity engine (UnityEngine): only the types and members that the game's scripts call.
// Unity can't run here; Host.cs holds the engine's frame loop and scene loading, which the host drives.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Unity destroys an object only after the current Update loop. This stub removes it from
		/// the scene and marks it and its components destroyed at once, so GameObject.Find misses
		/// it straight away.
		/// </summary>
		public static void Destroy(Object obj) { Host.Destroy(obj); }
		public static void Destroy(Object obj, float t) { Host.Schedule(t, null, () => Host.Destroy(obj)); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (activeSelf && component is MonoBehaviour behaviour) behaviour.Wake();
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Wake();
		}

		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.activeSelf && o.name == name); }

		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 forward = new Vector3(0, 0, 1);
		public Vector3 eulerAngles;

		public void LookAt(Transform target)
		{
			float distance = Vector3.Distance(position, target.position);
			if (distance > 0) forward = (target.position - position) * (1 / distance);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			// Unity's Rotate turns the transform in local space. This stub only adds each angle to
			// eulerAngles and wraps it with %, which keeps the sign, so -30 stays -30 instead of
			// 330.
			eulerAngles = new Vector3((eulerAngles.x + xAngle) % 360, (eulerAngles.y + yAngle) % 360, (eulerAngles.z + zAngle) % 360);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		// As in Unity, two points count as equal when they are closer than 1e-5.
		public static bool operator ==(Vector3 a, Vector3 b) { return Distance(a, b) < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 v && this == v; }
		public override int GetHashCode() { return (x, y, z).GetHashCode(); }
		public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")"; }

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			if (distance <= maxDistanceDelta || distance == 0) return target;
			return current + (target - current) * (maxDistanceDelta / distance);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		public static bool quitRequested;
		public static string openedURL;

		// Takes effect at the end of the frame (Host.Run).
		public static void LoadLevel(string name) { Host.pending = name; }
		public static void LoadLevel(int index) { LoadLevel(index >= 0 && index < Host.scenes.Count ? Host.scenes[index].name : index.ToString()); }
		public static void Quit() { quitRequested = true; }
		public static void OpenURL(string url) { openedURL = url; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
	}

	public class Animation : Behaviour
	{
		string clip;

		public void Play(string animation) { clip = animation; }
		public void Stop(string animation) { if (clip == animation) clip = null; }
		public bool IsPlaying(string animation) { return animation != null && clip == animation; }
	}

	public class Collider : Component { }

	public class Camera : Behaviour { }

	public class Light : Behaviour { }

	// A blank placeholder: there is no art here.
	public class Texture : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class MeshRenderer : Component
	{
		public Material material = new Material();
	}

	// There is no navigation mesh: the agent keeps its speed and destination and does not move the object.
	public class NavMeshAgent : Behaviour
	{
		public float speed;
		public Vector3 destination;

		public bool SetDestination(Vector3 target) { destination = target; return true; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// Unity's float Range can return max, but NextDouble never reaches 1, so here the value
		/// stays below max whenever max is above min.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static readonly List<string> logs = new List<string>();

		public static void Log(object message) { logs.Add(message + ""); }
	}
}
