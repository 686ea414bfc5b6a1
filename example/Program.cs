// The start. It does the engine's part: registers the scenes, loads "Menu", runs the frames at 60 a
// second, takes the player's typed commands and prints what the player would see.
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Program {
	
	private static bool loaded;
	
	public static void Main() {
		Start();
		Console.Write(Screen());
		string line;
		while((line = Console.ReadLine()) != null && line.Trim() != "quit"){
			Command(line);
			// A scene that has just loaded shows once its scripts have started.
			if(loaded) Run(1);
			Console.Write(Screen());
		}
	}
	
	public static void Start() {
		Scenes.Register();
		Application.LoadLevel("Menu");
		Run(2);
	}
	
	/// <summary>
	/// key NAME [FRAMES], click NAME, drag DY or wait FRAMES.
	/// </summary>
	public static void Command(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words[0] : "";
		GameObject clicked = verb == "click" ? GameObject.Find(line.Trim().Substring(5).Trim()) : null;
		if(verb == "key" && words.Length > 1){
			Input.held.Add(words[1]);
			Run(words.Length > 2 ? int.Parse(words[2]) : 1);
			Input.held.Remove(words[1]);
		}
		else if(clicked != null){
			Input.buttonDown = true;
			clicked.SendMessage("OnMouseDown");
			Run(1);
			Input.buttonUp = true;
			Run(1);
		}
		else if(verb == "drag" && words.Length > 1){
			Input.buttonDown = true;
			Run(1);
			Input.mousePosition += new Vector3(0, int.Parse(words[1]), 0);
			Run(1);
			Input.buttonUp = true;
			Run(1);
		}
		else if(verb == "wait" && words.Length > 1){
			Run(int.Parse(words[1]));
		}
		else {
			Console.WriteLine("commands: key NAME [FRAMES], click NAME, drag DY, wait FRAMES, quit");
		}
	}
	
	/// <summary>
	/// Frames at 60 a second of wall time, so the scripts' millisecond limits act as for a player.
	/// </summary>
	static void Run(int frames) {
		Stopwatch clock = Stopwatch.StartNew();
		for(int i = 1; i <= frames; i++){
			string scene = Application.loadedLevelName;
			Application.Frame();
			loaded = scene != Application.loadedLevelName;
			long ahead = i * 1000L / 60 - clock.ElapsedMilliseconds;
			if(ahead > 0) Thread.Sleep((int)ahead);
		}
	}
	
	public static string Screen() {
		StringBuilder s = new StringBuilder();
		s.AppendLine("== scene " + Application.loadedLevelName + ", frame " + Time.frameCount);
		foreach(Camera c in Live<Camera>().Where(c => c.enabled)) s.AppendLine("camera " + c.name + " at " + c.transform.position);
		foreach(GUITexture t in Live<GUITexture>().Where(t => t.enabled)) s.AppendLine("texture " + t.name);
		foreach(GUIText t in Live<GUIText>().Where(t => t.enabled)) s.AppendLine("text " + t.text);
		foreach(AudioSource a in Live<AudioSource>().Where(a => a.isPlaying)) s.AppendLine("music playing, volume " + a.volume);
		foreach(ParticleEmitter p in Live<ParticleEmitter>()) s.AppendLine(p.name + " emission " + p.maxEmission);
		return s.ToString();
	}
	
	public static T[] Live<T>() {
		return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
	}
}
