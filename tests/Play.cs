using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a new run would, then drives the example's scenes as a player does.
/// </summary>
public abstract class Play {
	
	protected Play() {
		typeof(Game).GetField("firstUse", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
		Game.music = false;
		Game.back = false;
		Input.held.Clear();
		Object.Destroy(GameObject.Find("Music"));
		Program.Start();
	}
	
	protected static string Screen {
		get { return Program.Screen(); }
	}
	
	protected static void Do(params string[] commands) {
		foreach(string command in commands) Program.Command(command);
	}
	
	/// <summary>
	/// Frames with nothing held, without waiting for the wall clock.
	/// </summary>
	protected static void Race(int frames) {
		for(int i = 0; i < frames; i++) Application.Frame();
	}
	
	protected static void ToLevel1() {
		Do("key return", "wait 20", "key return");
	}
	
	protected static T Find<T>(string name) where T : Component {
		return (T)GameObject.Find(name).GetComponent(typeof(T).Name);
	}
}
