// The scenes, built in code the way the engine's editor would lay them out: only the objects and
// fields that the scripts use. There is no art; the music clip is a blank placeholder.
using UnityEngine;

/// <summary>
/// Each scene builder lays out only the objects and fields the scripts touch, wiring them to one
/// another directly instead of through an editor.
/// </summary>
public static class Scenes {
	
	/// <summary>
	/// "Menu" and each "Level N", counted from 1, map to a builder, and every level shares
	/// BuildLevel. The stub's Application.Frame looks the name up with the indexer, so loading a
	/// name not registered here throws.
	/// </summary>
	public static void Register() {
		Application.scenes["Menu"] = BuildMenu;
		for(int i = 1; i <= Game.levelsNumber(); i++) Application.scenes["Level " + i] = BuildLevel;
	}
	
	/// <summary>
	/// The stub's GameObject constructor adds the object to the scene. Setting transform.parent
	/// keeps the world position, which for a fresh object is the origin, so local positions set
	/// afterwards are relative to the parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null) {
		GameObject go = new GameObject(name);
		if(parent != null) go.transform.parent = parent.transform;
		return go;
	}
	
	static T Make<T>(string name, GameObject parent = null) where T : Component {
		return Make(name, parent).AddComponent<T>();
	}
	
	static GUIText Text(string name, string text) {
		GUIText t = Make<GUIText>(name);
		t.text = text;
		return t;
	}
	
	static void BuildMenu() {
		Camera mainCamera = Make<Camera>("Main Camera");
		mainCamera.transform.rotation = Quaternion.LookRotation(new Vector3(-190, 0, 750));
		Menu menu = mainCamera.gameObject.AddComponent<Menu>();
		mainCamera.gameObject.AddComponent<Game>();
		
		menu.MenuObject = Make("Menu entries");
		Vector3[] entries = { new Vector3(45, 30, 275), new Vector3(75, -20, 350) };
		for(int i = 0; i < 2; i++){
			// The tests click "entry 0" to start the flight to the credits.
			MenuButton entry = Make<MenuButton>("entry " + i, menu.MenuObject);
			entry.transform.localPosition = entries[i];
			entry.menu = menu;
			entry.num = i;
		}
		
		MenuT menuT = Make<MenuT>("Levels");
		// The level markers are named "level 01", "level 02" and so on. They sit at x 500, each 50
		// lower in y than the one before, so the third is at (500, -100, 0).
		for(int i = 0; i < Game.levelsNumber(); i++) Make("level " + (i + 1).ToString("00"), menuT.gameObject).transform.localPosition = new Vector3(500, -50 * i, 0);
		menuT.wayCamera = Make<Camera>("Way Camera");
		menuT.mainCamera = mainCamera;
		menuT.HighscoreGUItext = Text("Highscore", "").gameObject;
		menuT.MaxScoreGUItext = Text("Max Score", "").gameObject;
		menuT.LapsGUItext = Text("Laps", "").gameObject;
		menuT.locked = Text("locked", "locked");
		menuT.GUItexture = Make<GUITexture>("level info");
		menuT.loadingScreen = Make<GUITexture>("loading");
		menuT.playTex = Make<GUITexture>("play");
		// The tests' "click play" finds this object by its name and sends OnMouseDown to its
		// scripts.
		menuT.playTex.gameObject.AddComponent<MenuTButton>().menuT = menuT;
		menuT.play = Text("play text", "play");
		menu.tMenu = menuT.gameObject;
		
		Credits credits = Make<Credits>("Credits");
		credits.text1 = Text("credits 1", "credits");
		credits.text2 = Text("credits 2", "credits line 2");
		credits.text5 = Text("credits 5", "credits line 5");
		credits.text6 = Text("credits 6", "credits line 6");
		credits.text7 = Text("credits 7", "credits line 7");
		credits.text8 = Text("credits 8", "credits line 8");
		credits.text9 = Text("credits 9", "credits line 9");
		credits.texture = Make<GUITexture>("credits");
		credits.mainCamera = mainCamera;
		menu.creditsMenu = credits.gameObject;
		
		Music music = Make<Music>("Music");
		music.SoundClip = new AudioClip();
		menu.soundButton = Make<GUITexture>("sound");
		menu.soundText = Text("sound label", "sound: on");
		SoundButton soundButton = menu.soundButton.gameObject.AddComponent<SoundButton>();
		soundButton.musicObject = music.gameObject;
		soundButton.soundText = menu.soundText;
	}
	
	static void BuildLevel() {
		GameObject track = Make("Track");
		// One hundred points, "point 000" to "point 099", lie 100 apart along z from 0 to 9900.
		// The tests look them up by these three-digit names.
		for(int i = 0; i < 100; i++) Make("point " + i.ToString("000"), track).transform.localPosition = new Vector3(0, 0, 100 * i);
		
		Bolid bolid = Make<Bolid>("Bolid");
		bolid.SplineRoot = track;
		// The stub's Transform multiplies local positions by the parents' scale. So the camera's
		// local (0, 1, -3) below ends up 50 up and 150 behind the craft in world units, before
		// rotation.
		bolid.transform.localScale = new Vector3(50, 50, 50);
		BolidControl craft = Make<BolidControl>("Craft", bolid.gameObject);
		craft.particle1 = Make<ParticleEmitter>("flame 1", craft.gameObject).gameObject;
		craft.particle2 = Make<ParticleEmitter>("flame 2", craft.gameObject).gameObject;
		craft.particle3 = Make<ParticleEmitter>("flame 3", craft.gameObject).gameObject;
		BolidCollision body = Make<BolidCollision>("Body", craft.gameObject);
		// Radii are in world units and are not scaled, so the body and a sheaf touch when their
		// centres are less than 20 apart.
		body.gameObject.AddComponent<SphereCollider>().radius = 10;
		GameObject camBox = Make("camera box", craft.gameObject);
		Camera cam = Make<Camera>("Camera", camBox);
		cam.transform.localPosition = new Vector3(0, 1, -3);
		
		Cubes cubes = Make<Cubes>("Cubes");
		cubes.SplineRoot = track;
		Cube snopek = Make<Cube>("snopek");
		snopek.gameObject.AddComponent<SphereCollider>().radius = 10;
		snopek.rope1 = Make("rope 1", snopek.gameObject);
		snopek.rope2 = Make("rope 2", snopek.gameObject);
		snopek.crash = Make("crash");
		snopek.crash.active = false;
		// An inactive object is not live. The stub gives it no Awake, Start or Update, and Find,
		// FindObjectsOfType and the collision pass all skip it.
		snopek.gameObject.active = false;
		cubes.snopek = snopek.gameObject;
		
		OnEndLevel end = Make<OnEndLevel>("End");
		end.GUITextPoints = Text("Points:", "Points:");
		end.GUIPoints = Text("points", "0");
		end.score = Text("score", "Score: ");
		end.max = Text("max", "Max Score: ");
		end.highscore = Text("highscore", "Highscore: ");
		end.pcontinue = Text("continue", "Press Enter to continue");
		end.GUItexture = Make<GUITexture>("end");
		end.camBox = camBox;
		end.cam = cam;
		// Timer writes its points through guiText, the GUIText on its own object. It must
		// therefore sit on the points label, the same label that OnEndLevel reads.
		body.go = end.GUIPoints.gameObject;
		Timer timer = body.go.AddComponent<Timer>();
		timer.bolid = bolid;
		timer.onEndLevel = end;
	}
}
