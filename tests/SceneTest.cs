using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Empties the engine stand-in and the game's static state before each test, and builds objects as the
// host does: components added to objects, public fields wired, triggers sent as the physics engine would.
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
		Main.sound = true;
		GameManager.adMobBool = false;
		foreach (string scene in new[] { "MainNew", "TrainSelection", "LevelSelection", "Scene1", "Scene2", "Scene3", "Scene4", "Scene5", "Scene6", "Scene7", "Scene8", "Scene9", "Scene10" })
			Host.Register(scene, () => { });
	}

	protected static GameObject Obj(string name, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.SetActive(active);
		return o;
	}

	protected static T Add<T>(string name = null) where T : Component, new()
	{
		return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
	}

	// Gives each public GameObject field still empty an object of the field's name, active or not.
	protected static T Wire<T>(T component, bool active = true) where T : Component
	{
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (field.FieldType == typeof(GameObject) && field.GetValue(component) == null) field.SetValue(component, Obj(field.Name, active));
		return component;
	}

	protected static Texture[] Textures(int count)
	{
		return Enumerable.Range(0, count).Select(i => new Texture()).ToArray();
	}

	protected static void Trigger(Component target, string tag)
	{
		target.gameObject.SendMessage("OnTriggerEnter", new GameObject(tag) { tag = tag }.AddComponent<Collider>());
	}

	// Loads the scene as the engine does, at the end of a frame, with the given builder, and runs its first frame.
	protected static void Load(string scene, Action build)
	{
		Host.Register(scene, build);
		Application.LoadLevel(scene);
		Host.Run(0.04f);
	}
}
