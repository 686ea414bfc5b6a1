// Stand-in for the engine's frame loop, level loading, input and the plain components the scripts
// use. Nothing is drawn or heard: the host reads these objects and prints what it finds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Application {
		/// <summary>
		/// The host registers a builder for each scene name.
		/// </summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string loadedLevelName;
		internal static List<GameObject> destroys = new List<GameObject>();
		private static string next;
		
		public static void LoadLevel(string name) {
			next = name;
		}
		
		/// <summary>
		/// One frame, called by the host: Awake, Start, Update, collisions, this frame's destroys,
		/// then the level that LoadLevel asked for.
		/// </summary>
		public static void Frame() {
			MonoBehaviour[] all = Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToArray();
			foreach(MonoBehaviour b in all) {
				if(!b.awoken && b.gameObject.live) {
					b.awoken = true;
					b.Send("Awake");
				}
			}
			foreach(MonoBehaviour b in all) {
				if(!b.started && b.gameObject.live) {
					b.started = true;
					b.Send("Start");
				}
			}
			foreach(MonoBehaviour b in all) {
				if(b.enabled && b.gameObject.live) b.Send("Update");
			}
			SphereCollider.Collide();
			foreach(GameObject go in destroys) {
				go.transform.Attach(null);
				go.Remove();
			}
			destroys.Clear();
			if(next != null) {
				foreach(GameObject go in GameObject.scene.Where(g => g.transform.parent == null && !g.kept).ToList()) go.Remove();
				loadedLevelName = next;
				next = null;
				scenes[loadedLevelName]();
			}
			Input.buttonDown = false;
			Input.buttonUp = false;
			Time.frameCount++;
		}
	}
	
	public static class Time {
		/// <summary>
		/// The engine's frame time, the same on every machine.
		/// </summary>
		public static readonly float deltaTime = 1f / 60;
		public static int frameCount;
	}
	
	public enum KeyCode {
		Return,
		UpArrow,
		DownArrow,
		LeftArrow,
		RightArrow
	}
	
	public static class Input {
		/// <summary>
		/// The host says which keys are held, by name: "return", "up", "w", "escape"...
		/// </summary>
		public static HashSet<string> held = new HashSet<string>();
		public static Vector3 mousePosition;
		/// <summary>
		/// The host sets these for the frame in which the left button goes down or up.
		/// </summary>
		public static bool buttonDown;
		public static bool buttonUp;
		
		public static bool GetKey(string name) {
			return held.Contains(name);
		}
		
		public static bool GetKey(KeyCode key) {
			return held.Contains(key.ToString().Replace("Arrow", "").ToLower());
		}
		
		public static bool GetMouseButtonDown(int button) {
			return button == 0 && buttonDown;
		}
		
		public static bool GetMouseButtonUp(int button) {
			return button == 0 && buttonUp;
		}
	}
	
	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}
	}
	
	public class SphereCollider : Component {
		private static HashSet<(SphereCollider, SphereCollider)> contacts = new HashSet<(SphereCollider, SphereCollider)>();
		/// <summary>
		/// In world units.
		/// </summary>
		public float radius;
		
		/// <summary>
		/// When two live colliders start to overlap, every script on both objects gets
		/// OnCollisionEnter, once a contact.
		/// </summary>
		internal static void Collide() {
			SphereCollider[] all = Object.FindObjectsOfType(typeof(SphereCollider)).Cast<SphereCollider>().ToArray();
			HashSet<(SphereCollider, SphereCollider)> now = new HashSet<(SphereCollider, SphereCollider)>();
			for(int i = 0; i < all.Length; i++) {
				for(int j = i + 1; j < all.Length; j++) {
					SphereCollider a = all[i];
					SphereCollider b = all[j];
					if(Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
					now.Add((a, b));
					if(contacts.Contains((a, b))) continue;
					a.gameObject.SendMessage("OnCollisionEnter");
					b.gameObject.SendMessage("OnCollisionEnter");
				}
			}
			contacts = now;
		}
	}
	
	public class GUIText : Behaviour {
		public string text = "";
	}
	
	public class GUITexture : Behaviour {
	}
	
	public class Camera : Behaviour {
	}
	
	public class ParticleEmitter : Component {
		public float maxEmission;
	}
	
	public class AudioClip : Object {
	}
	
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		
		public void Play() {
			isPlaying = true;
		}
	}
	
	public class AudioListener : Behaviour {
	}
	
	public class Material : Object {
	}
	
	public class MeshFilter : Component {
	}
}
