/*
 * Each test starts the game afresh through Play, types the commands a player would, and checks the
 * printed screen or the scripts' fields. Waits are counted in frames of 1/60 second, so "wait 30"
 * is half a second of game time and "wait 20" is the time the tests allow for a camera flight.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job.
/// </summary>
public class JobTests : Play {
	
	[Fact]
	public void MainMenuStepsOncePerHalfSecondAndFliesToTheLevelSelect() {
		Menu menu = Find<Menu>("Main Camera");
		// Holding s for 10 frames leaves the first entry selected, and the w pressed straight
		// after is ignored too. Only after 30 frames, half a second, does up move the selection to
		// 1.
		Do("key s 10");
		Assert.Equal(0, menu.curSelection);
		Do("key w");
		Assert.Equal(0, menu.curSelection);
		Do("wait 30", "key up");
		Assert.Equal(1, menu.curSelection);
		Do("wait 30", "key return", "wait 20");
		Assert.Contains("camera Main Camera at (0.0, 275.0, 0.0)", Screen);
		Assert.Contains("text Max Score: 50", Screen);
	}
	
	[Fact]
	public void CreditsShowAfterTheFlightAndEscapeGivesTheMenuBack() {
		Do("click entry 0", "wait 20");
		Assert.Contains("camera Main Camera at (0.0, -275.0, 0.0)", Screen);
		Assert.Contains("text credits line 9", Screen);
		Assert.Contains("texture credits", Screen);
		Do("key escape", "wait 25");
		Assert.True(Vector3.Distance(Find<Camera>("Main Camera").transform.position, new Vector3(0, 0, 0)) < 0.1f);
		Assert.DoesNotContain("credits", Screen);
		Do("key return", "wait 20");
		Assert.Contains("text Laps: 2", Screen);
	}
	
	[Fact]
	public void LevelSelectBrowsesWithKeysAndDragsAndShowsTheLevel() {
		Do("key return", "wait 20");
		Assert.Contains("text Highscore: 0", Screen);
		Assert.Contains("text Laps: 2", Screen);
		Assert.DoesNotContain("text locked", Screen);
		Do("key down", "wait 20");
		Assert.Contains("text Max Score: 150", Screen);
		Assert.Contains("text locked", Screen);
		Do("drag 250", "wait 20");
		Assert.Contains("text Max Score: 250", Screen);
		Assert.Contains("text Laps: 3", Screen);
		Do("drag -100", "wait 20");
		Assert.Contains("text Max Score: 200", Screen);
		// A drag of 2 is too small to change the level, so Max Score stays at 200.
		Do("drag -2", "wait 20");
		Assert.Contains("text Max Score: 200", Screen);
		Do("key escape", "wait 25");
		Assert.Contains("camera Main Camera at (0.0, 0.0, 0.0)", Screen);
		Assert.DoesNotContain("Max Score", Screen);
	}
	
	[Fact]
	public void ReturnOrThePlayButtonStartsTheSelectedLevel() {
		ToLevel1();
		Assert.Equal("Level 1", Application.loadedLevelName);
		Assert.Equal(0, Game.curentLevel);
		Do("key escape", "wait 20");
		Assert.Equal("Menu", Application.loadedLevelName);
		Do("click play");
		Assert.Equal("Level 1", Application.loadedLevelName);
	}
	
	[Fact]
	public void MusicPlaysOnceThroughLoadsAndTheSoundButtonMutesIt() {
		Assert.Contains("music playing, volume 1", Screen);
		Do("click sound");
		Assert.Contains("text sound: off", Screen);
		Assert.Contains("music playing, volume 0", Screen);
		Do("click sound");
		Assert.Contains("text sound: on", Screen);
		ToLevel1();
		Do("wait 2");
		// The music object is kept through the level load, so exactly one source still plays, at
		// the volume set before.
		Assert.Single(Screen.Split('\n'), line => line.StartsWith("music playing, volume 1"));
		Do("key escape", "wait 2", "click sound");
		Assert.Contains("music playing, volume 0", Screen);
	}
	
	[Fact]
	public void CraftChangesLaneOncePerQuarterSecondAndTheFlamesRise() {
		ToLevel1();
		BolidControl craft = Find<BolidControl>("Craft");
		// Holding d for 10 frames steps one lane. Holding a for 20 frames steps twice, at its
		// first frame and again 15 frames (a quarter second) later, so 3 becomes 1.
		Do("key d 10");
		Assert.Equal(3, craft.pos);
		Do("wait 20", "key a 20");
		Assert.Equal(1, craft.pos);
		Do("wait 40");
		Transform camera = Find<Camera>("Camera").transform;
		// Lane 1 is at x -25, by the lane formula in the next test.
		Assert.InRange(camera.position.x, -26, -24);
		Assert.True(camera.position.z > 300);
		float[] flames = Program.Live<ParticleEmitter>().Select(p => p.maxEmission).ToArray();
		Assert.Equal(3, flames.Count(f => f == flames[0]));
		Assert.True(flames[0] > 1000);
	}
	
	[Fact]
	public void HittingASheafDestroysItLeavesACrashAndCostsPoints() {
		ToLevel1();
		Race(1);
		Cube sheaf = Program.Live<Cube>().Where(c => c.transform.position.z >= 1300).OrderBy(c => c.transform.position.z).First();
		float z = sheaf.transform.position.z;
		// Lanes sit 50 apart starting at x -75, so a sheaf at x 25 gives (25 + 75) / 50 = 2.
		int lane = (int)Math.Round((sheaf.transform.position.x + 75) / 50);
		BolidControl craft = Find<BolidControl>("Craft");
		while(craft.pos != lane) Do(craft.pos < lane ? "key d" : "key a", "wait 16");
		Transform body = Find<BolidCollision>("Body").transform;
		GUIText points = Find<GUIText>("points");
		int before = 0;
		// The points are read each frame until the body is within 40 of the sheaf, then the race
		// runs until the body is 40 past it. The count must end lower even though time keeps
		// adding points meanwhile.
		while(body.position.z < z - 40){
			before = int.Parse(points.text);
			Race(1);
		}
		while(body.position.z < z + 40) Race(1);
		Race(1);
		Assert.True(int.Parse(points.text) < before);
		Assert.DoesNotContain(sheaf, Program.Live<Cube>());
		// The rope is a child of the sheaf, so it is destroyed along with it.
		Assert.DoesNotContain(sheaf.rope1.transform, Program.Live<Transform>());
		Assert.NotNull(GameObject.Find("crash"));
	}
	
	[Fact]
	public void AfterTheLapsTheEndPanelKeepsTheHighscoreAndUnlocksTheNextLevel() {
		ToLevel1();
		GUIText points = Find<GUIText>("points");
		// 2300 frames are enough for Level 1's two laps. After that the label stays frozen.
		Race(2300);
		string score = points.text;
		Assert.Contains("text Score: " + score, Screen);
		Assert.Contains("text Max Score: 50", Screen);
		Assert.Contains("text Highscore: " + score, Screen);
		Race(100);
		Assert.Equal(score, points.text);
		Do("key return", "wait 2");
		Assert.Contains("text Highscore: " + score, Screen);
		Do("key down", "wait 20");
		Assert.Contains("text Max Score: 150", Screen);
		// Finishing Level 1 unlocked the second level.
		Assert.DoesNotContain("text locked", Screen);
	}
}
