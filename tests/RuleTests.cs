/*
 * Checks the limits the jobs rely on: selections stop at each end, a locked level stays in the
 * menu, levelEnd keeps the best score and applies its unlock rule, the craft picks its next point
 * by distance, and sheaves are placed by a fixed pattern.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on.
/// </summary>
public class RuleTests : Play {
	
	[Fact]
	public void MenusStopAtTheirEnds() {
		Menu menu = Find<Menu>("Main Camera");
		Do("key w");
		Assert.Equal(1, menu.curSelection);
		// The w moved the selection to 1, the last entry. The s then returns it to 0, and each
		// 35-frame wait clears the half-second pause between steps.
		Do("key s", "wait 35", "key s");
		Assert.Equal(0, menu.curSelection);
		Do("wait 35", "key w", "wait 35", "key return", "wait 20");
		MenuT menuT = Find<MenuT>("Levels");
		Do("key up", "wait 20");
		Assert.Equal(0, menuT.curSelection);
		Do("drag -300", "wait 20");
		Assert.Equal(0, menuT.curSelection);
		// A drag of 1500 runs past the last level and stops at index 10.
		Do("drag 1500", "wait 20", "click play", "wait 20");
		Assert.Equal(10, menuT.curSelection);
		Do("key down");
		Assert.Equal(10, menuT.curSelection);
	}
	
	[Fact]
	public void ALockedLevelDoesNotLoad() {
		Do("key return", "wait 20", "key down", "wait 20", "key return", "click play", "wait 2");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Contains("text locked", Screen);
	}
	
	[Fact]
	public void LevelEndKeepsTheBestScoreAndUnlocksAtEightyPercent() {
		ToLevel1();
		Race(1);
		OnEndLevel end = Find<OnEndLevel>("End");
		// Level 1's Max Score is 50, and 80% of it is 40. So 39 leaves level 2 locked, 40 unlocks
		// it, and a later 10 keeps the best score of 40.
		end.GUIPoints.text = "39";
		end.levelEnd();
		Assert.True(Game.getLockStatusOf(1));
		Assert.Equal(39, Game.getHighscoreOf(0));
		end.GUIPoints.text = "40";
		end.levelEnd();
		Assert.False(Game.getLockStatusOf(1));
		end.GUIPoints.text = "10";
		end.levelEnd();
		Assert.Equal(40, Game.getHighscoreOf(0));
		// The last level has no level after it to unlock, yet it still shows the score.
		Game.curentLevel = 10;
		end.GUIPoints.text = "400";
		end.levelEnd();
		Assert.True(end.score.enabled);
	}
	
	[Fact]
	public void TheCraftTakesTheNearestPointNext() {
		ToLevel1();
		Transform near = GameObject.Find("point 001").transform;
		Transform far = GameObject.Find("point 050").transform;
		Vector3 p = near.localPosition;
		// The swap makes "point 050" the nearest point, at z 100, so the craft goes there rather
		// than to the next name.
		near.localPosition = far.localPosition;
		far.localPosition = p;
		Race(11);
		Assert.Equal(100, Find<Bolid>("Bolid").transform.position.z);
	}
	
	[Fact]
	public void SheavesStandOnEveryFourthPointFromTheFifthNeverTwoInALane() {
		// Sheaves drawn into one lane would overlap and crash into each other at once.
		for(int load = 0; load < 5; load++){
			Application.LoadLevel("Level 1");
			Race(2);
			Assert.Null(GameObject.Find("crash"));
			foreach(IGrouping<Transform, Cube> point in Program.Live<Cube>().GroupBy(c => c.transform.parent)){
				Assert.True(point.Key.position.z >= 500);
				// The check z / 100 % 4 == 1, with z at least 500, matches points 5, 9, 13 and so
				// on.
				Assert.Equal(1, (int)point.Key.position.z / 100 % 4);
				Assert.Equal(point.Count(), point.Select(c => c.transform.localPosition.x).Distinct().Count());
			}
		}
	}
}
