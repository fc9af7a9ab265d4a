/*
 * Checks the game's rules end to end. Each test restarts a scene with Play.start, drives it
 * through host commands or direct calls on the player, enemies and scene, then reads the results
 * from UI labels, tagged objects and the platform's recorded calls. Private fields such as the
 * player's rounds per gun and the stage's spawn count are reached by reflection to set up a state.
 * Tests run one at a time because they share global game state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RuleTests
{
	/// <summary>
	/// Arrays are references, so writing into this array changes the current player's rounds; read
	/// it only after Play.start.
	/// </summary>
	static int[] rounds { get { return (int[])typeof (Player).GetField ("_countBullets", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (Play.player); } }

	// The enemies that appear over the time, each where it appeared; each is removed once seen.
	static List<(string name, Vector3 at)> spawned (float seconds)
	{
		var seen = new List<(string, Vector3)> ();
		for (int i = 0; i < seconds / Engine.frameTime; i++) {
			Play.run ("wait 0.02");
			foreach (GameObject e in GameObject.FindGameObjectsWithTag ("Enemy")) {
				seen.Add ((e.name, e.transform.position));
				// Destroying each enemy once it is recorded keeps it from being counted again on
				// the next step.
				Object.Destroy (e);
			}
		}
		return seen;
	}

	[Theory]
	[InlineData (0, 99, "")]
	[InlineData (0, 700, "3210")]
	[InlineData (0, 1000, "43210")]
	[InlineData (1, 50, "0")]
	[InlineData (1, 300, "210")]
	[InlineData (1, 700, "43210")]
	public void achievementsFollowEachStagesThresholds (int stage, int score, string unlocked)
	{
		Play.start ("0");
		Play.scene.gameOver (stage, score);
		// Substring(12) drops "achievement" and the character after it, leaving each index; for
		// stage 0 with score 700 the calls, in order, must give "3210".
		Assert.Equal (unlocked, string.Concat (Play.platform.calls.Where (c => c.StartsWith ("achievement")).Select (c => c.Substring (12))));
		Assert.Contains ("score " + score + " on stage " + stage, Play.platform.calls);
	}

	[Fact]
	public void damageAfterDeathIsIgnored ()
	{
		Play.start ("0");
		Play.player.takeDamage (100);
		// A second hit after life reaches 0 must not report a second score.
		Play.player.takeDamage (10);
		Assert.Equal (0, Play.player._life);
		Assert.Single (Play.platform.calls, c => c.StartsWith ("score"));

		Play.start ("0");
		Enemy enemy = Play.spawn (1, 0, 0, 8);
		Play.run ("wait 0.02");
		enemy.takeDamage (20);
		// The second hit lands on a dead enemy, so the combo must stay at 1.
		enemy.takeDamage (20);
		Assert.Equal (0, enemy._life);
		Assert.Equal ("1", Play.ui._labelCombo.text);
	}

	[Fact]
	public void anEmptyGunSwitchesOnlyToOneWithRounds ()
	{
		Play.start ("0");
		rounds [0] = 1;
		// Gun 1 keeps its starting count; the test expects no switch, no muzzle flash while
		// firing, and the empty state.
		Play.player.useBullet ();
		Assert.False (Play.player.isBullet ());
		Play.run ("fire on", "wait 0.5");
		Assert.Equal ("Gun0(Clone)", Play.player._pointGun.GetChild (0).name);
		Assert.Equal (0, Play.count ("MuzzleFlash"));
		Assert.True (Play.player.isBulletEmpty ());

		Play.start ("0");
		rounds [0] = 1;
		rounds [1] = 5;
		Play.player.useBullet ();
		// Gun 1 has 5 rounds, so emptying gun 0 must switch to it.
		Play.run ("wait 0.5");
		Assert.Equal ("Gun1(Clone)", Play.player._pointGun.GetChild (0).name);
		Assert.Equal ("5", Play.ui._labelBullets [1].text);
	}

	[Theory]
	[InlineData (50, 5, true)]
	[InlineData (51, 5, false)]
	[InlineData (50, 6, false)]
	public void lowAmmoWarningNeedsBothGunsLow (int gun0, int gun1, bool shown)
	{
		Play.start ("0");
		rounds [0] = gun0;
		rounds [1] = gun1;
		Play.player.useBullet ();
		// Raising either gun by one round above 50 and 5 hides the warning.
		Assert.Equal (shown, Play.ui._labelBulletShortage.activeSelf);
	}

	[Fact]
	public void enemiesNeverSpawnAtThePointNearestThePlayer ()
	{
		Play.start ("0");
		Play.player._life = 10000;
		Vector3 nearest = GameObject.Find ("PointEnemyStart0").transform.position;
		// The player stands one unit from this spawn point. Over 40 seconds more than six enemies
		// must appear, none at this point, using exactly three distinct points.
		Play.player.transform.position = nearest + new Vector3 (1, 0, 0);
		List<Vector3> points = spawned (40).Select (e => e.at).ToList ();
		Assert.True (points.Count > 6);
		Assert.DoesNotContain (nearest, points);
		Assert.Equal (3, points.Distinct ().Count ());
	}

	[Fact]
	public void pauseNeverStacksNorOpensAfterGameOver ()
	{
		Play.start ("0");
		// Two escapes and a tap on pause must still open only one popup.
		Play.run ("escape", "escape", "tap pause");
		Assert.Equal (1, Play.count ("Popup"));
		Play.run ("tap resume");
		Play.player.takeDamage (100);
		// After death, neither escape nor pause may stop time or add a popup beside the one
		// showing the score.
		Play.run ("escape", "tap pause");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("Score 0", GameObject.FindGameObjectsWithTag ("Popup").Single ().GetComponent<NGUIPopup0> ()._label.text);
	}

	[Fact]
	public void stageOneEnemyTypesFollowTheSpawnCount ()
	{
		Play.start ("1");
		Play.player._life = 10000;
		FieldInfo count = typeof (ScenePlayStage).GetField ("_countEnemyStart", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.All (spawned (10), e => Assert.Equal ("Enemy3(Clone)", e.name));
		// Setting the spawn count to 25 and then 50 skips ahead in spawn progress. At 25, Enemy2
		// appears alongside Enemy3, always at height 6. At 50, Enemy1 must appear.
		count.SetValue (Play.scene.GetComponent<ScenePlayStage1> (), 25);
		var middle = spawned (20);
		Assert.Equal (new [] { "Enemy2(Clone)", "Enemy3(Clone)" }, middle.Select (e => e.name).Distinct ().OrderBy (n => n));
		Assert.All (middle.Where (e => e.name == "Enemy2(Clone)"), e => Assert.Equal (6, e.at.y));
		count.SetValue (Play.scene.GetComponent<ScenePlayStage1> (), 50);
		Assert.Contains ("Enemy1(Clone)", spawned (20).Select (e => e.name));
	}
}
