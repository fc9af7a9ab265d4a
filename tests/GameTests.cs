/*
 * Runs the game end to end through the Play helper. Each test loads a stage with Play.start, then
 * drives it with command strings for Play.run such as stick, wait, fire, hold, tap, drag and
 * escape. The checks read what the run leaves in the player, enemies, guns, UI labels, camera and
 * platform, and in the static Time and GameObject lookups of the UnityEngine stubs. Some tests
 * call Play.start again to check a second stage or a fresh start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void playStartsEachStage ()
	{
		Play.start ("0");
		Assert.True (Play.scene._music.isPlaying);
		Assert.False (Play.platform.banner);
		Assert.Equal (GameObject.Find ("PointPlayerStart").transform.position, Play.player.transform.position);
		Assert.Equal (1, Play.ui._progressLife.value);
		Assert.Equal ("2000", Play.ui._labelBullets [0].text);
		Assert.Equal ("Third", Play.ui._labelFPS.text);
		Assert.True (Player._isFPS);
		// Stage 0 has no rain; on stage 1 below, the rain plane sits two levels under the player,
		// so it moves with them.
		Assert.Null (GameObject.Find ("RainPlane"));

		Play.start ("1");
		Play.run ("wait 1");
		GameObject rain = GameObject.Find ("RainPlane");
		Assert.Same (Play.player.transform, rain.transform.parent.parent);
		// The rain texture scrolls half a unit per second of game time, so after about 1 s the
		// offset is near 0.5, checked to three decimals.
		Assert.Equal (Time.time * 0.5f, rain.renderer.material.mainTextureOffset.x, 3);
	}

	[Fact]
	public void stickMovesThePlayer ()
	{
		Play.start ("0");
		Animation ani = Play.player._ani;
		// A full forward stick for 1 s moves the player about 4 units along z and plays the run
		// clip at speed 1.
		Play.run ("stick 0 1", "wait 1");
		Assert.InRange (Play.player.transform.position.z, 3.9f, 4.2f);
		Assert.Equal ("soldierRun", ani.playing);
		Assert.Equal (1, ani ["soldierRun"].speed);
		// Pulling back plays the same run clip in reverse.
		Play.run ("stick 0 -1");
		Assert.Equal (-1, ani ["soldierRun"].speed);
		// Half the stick sideways covers about 2 units in 1 s, half the forward distance, while
		// the idle clip plays.
		Play.run ("stick 0.5 0", "wait 1");
		Assert.InRange (Play.player.transform.position.x, 1.9f, 2.1f);
		Assert.Equal ("soldierIdle", ani.playing);
		Vector3 at = Play.player.transform.position;
		// A stick input of 0.09 on both axes does not move the player at all.
		Play.run ("stick 0.09 -0.09", "wait 1");
		Assert.Equal (at, Play.player.transform.position);
	}

	[Fact]
	public void dragAims ()
	{
		Play.start ("0");
		// A drag of 100 across and -50 down turns the player 20 degrees and tilts _trY 10 degrees,
		// which is 0.2 degrees per unit.
		Play.run ("drag 100 -50");
		Assert.Equal (20, Play.player.transform.eulerAngles.y, 2);
		Assert.Equal (10, Play.player._trY.localRotation.eulerAngles.x, 2);
		// After the detail button, the same 100-unit drag adds only 5 degrees (0.05 per unit);
		// once 100 damage kills the player, a drag turns nothing.
		Play.run ("tap detail", "drag 100 0");
		Assert.Equal (25, Play.player.transform.eulerAngles.y, 2);
		Play.player.takeDamage (100);
		Play.run ("drag 100 0");
		Assert.Equal (25, Play.player.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void firingShootsRoundsAtTheRate ()
	{
		Play.start ("0");
		// Two rounds in the first 0.2 s (2000 to 1998) bring the enemy's life to 0 and leave two
		// sparks, and the muzzle flash is already gone.
		Enemy enemy = Play.spawn (1, 0, 0, 8);
		Play.run ("fire on");
		Assert.Equal (1, Play.count ("MuzzleFlash"));
		Assert.Equal (1, Play.count ("BulletCase"));
		Play.run ("wait 0.2");
		Assert.Equal ("1998", Play.ui._labelBullets [0].text);
		Assert.Equal (0, enemy._life);
		Assert.Equal (2, Play.count ("Spark"));
		Assert.Equal (0, Play.count ("MuzzleFlash"));
		// With hold on, shooting goes on after fire off, with four more rounds in 0.5 s down to
		// 1994; with hold off, no round follows and the cases and sparks clear within 0.6 s.
		Play.run ("hold on", "fire off", "wait 0.5");
		Assert.Equal ("1994", Play.ui._labelBullets [0].text);
		Play.run ("hold off", "wait 0.6");
		Assert.Equal ("1994", Play.ui._labelBullets [0].text);
		Assert.Equal (0, Play.count ("BulletCase"));
		Assert.Equal (0, Play.count ("Spark"));

		Play.scene.startItem (Play.player.transform.position);
		// Once gun1 is switched in, its fire sound plays while firing and stops on fire off.
		Play.run ("tap gun1", "wait 0.5", "fire on", "wait 0.5");
		Gun gun = Play.player._pointGun.GetComponentsInChildren<Gun> () [0];
		Assert.True (gun._soundFire.isPlaying);
		Play.run ("fire off");
		Assert.False (gun._soundFire.isPlaying);
	}

	[Fact]
	public void switchingGunsLowersTheBodyFirst ()
	{
		Play.start ("0");
		// At 0.1 s into the switch, the body is lowered and the two gun buttons have changed
		// colour.
		Play.run ("tap gun1", "wait 0.1");
		Assert.Equal (Color.gray, Play.ui._buttonGuns [0].defaultColor);
		Assert.Equal (Color.white, Play.ui._buttonGuns [1].defaultColor);
		Assert.InRange (Play.player._body.transform.localPosition.y, -0.9f, -0.1f);
		// A tap on gun0 during that switch still leaves Gun1 mounted once the body is back at 0; a
		// second tap after the switch mounts Gun0.
		Play.run ("tap gun0", "wait 0.4");
		Assert.Equal (0, Play.player._body.transform.localPosition.y);
		Assert.Equal ("Gun1(Clone)", Play.player._pointGun.GetChild (0).name);
		Play.run ("tap gun0", "wait 0.4");
		Assert.Equal ("Gun0(Clone)", Play.player._pointGun.GetChild (0).name);
	}

	[Fact]
	public void cameraButtonSwitchesView ()
	{
		Play.start ("0");
		// The camera button sets the label to First and makes the UI camera the main one, 10 units
		// behind and 5 above the player at the origin.
		Play.run ("tap camera", "wait 1");
		Assert.Equal ("First", Play.ui._labelFPS.text);
		Assert.Same (Play.ui._cameraMain, Camera.main);
		Assert.Equal (new Vector3 (0, 5, -10), Camera.main.transform.position);
		// At 0.2 degrees per unit, a 450-unit drag turns the player 90 degrees, so after 3 s the
		// following camera sits about 10 units along -x.
		Play.run ("drag 450 0", "wait 3");
		Assert.InRange (Camera.main.transform.position.x, -10.1f, -9.5f);
		Play.run ("tap camera");
		Assert.Equal ("Third", Play.ui._labelFPS.text);
		Assert.Same (Play.player._cameraFPS, Camera.main);
	}

	[Fact]
	public void walkingIntoAmmoPicksItUp ()
	{
		Play.start ("1");
		// The raised life keeps stage 1's enemies from ending the run before the item is reached.
		Play.player._life = 1000;
		Play.run ("wait 0.5");
		GameObject item = GameObject.FindGameObjectsWithTag ("ItemBullet") [0];
		ItemBullet ammo = item.GetComponent<ItemBullet> ();
		// Starting 1 unit short of the item on z, one forward push picks it up: the item is
		// destroyed, the third player sound plays, and the bullets add to 2000 for gun 0 or to 0
		// for any other gun.
		Play.player.transform.position = item.transform.position - new Vector3 (0, 0, 1);
		Play.run ("stick 0 1");
		Assert.False (item);
		Assert.True (Play.player._sounds [2].isPlaying);
		Assert.Equal ((ammo._index == 0 ? 2000 : 0) + ammo._countBullet + "", Play.ui._labelBullets [ammo._index].text);
	}

	[Fact]
	public void enemyZeroShootsAndDiesForTenPoints ()
	{
		Play.start ("0");
		Enemy enemy = Play.spawn (0, 0, 0, 8);
		// After 2.1 s, enemy 0 has walked from z 8 to about 6, stopped, and fired two bullets.
		Play.run ("wait 2.1");
		Assert.InRange (enemy.transform.position.z, 6, 6.1f);
		Assert.Equal (0, enemy.GetComponent<Animator> ().GetFloat ("speed"));
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Untagged").Count (o => o.name == "EnemyBullet(Clone)"));
		// Fire for 0.4 s kills it, giving 10 on the combo label and a +10 hit label, and it drops
		// one ammo item.
		Play.run ("fire on", "wait 0.4", "fire off");
		Assert.Equal (ModeEnemy.die, enemy._mode);
		Assert.Equal ("10", Play.ui._labelCombo.text);
		Assert.Equal ("+10", GameObject.FindGameObjectsWithTag ("LabelHitScore") [0].GetComponent<UILabel> ().text);
		Assert.Equal (1, Play.count ("ItemBullet"));
		// The hit label is gone after 1 s and the body lies at 270 degrees on x; 4 s later the
		// enemy is destroyed.
		Play.run ("wait 1");
		Assert.Equal (0, Play.count ("LabelHitScore"));
		Assert.Equal (270, enemy.transform.eulerAngles.x, 1);
		Play.run ("wait 4");
		Assert.False (enemy);
	}

	/// <summary>
	/// Each row gives stage, enemy prefab, spawn height, damage per hit and seconds between hits:
	/// prefab 1 at height 3 on stage 1 hits for 2 each second, and the other rows hit for 10 every
	/// 2 s.
	/// </summary>
	[Theory]
	[InlineData ("1", 0, 0, 10, 2)]
	[InlineData ("1", 1, 3, 2, 1)]
	[InlineData ("0", 1, 0, 10, 2)]
	public void meleeAndFlyingEnemiesHitAndDie (string stage, int prefab, float y, int damage, float every)
	{
		Play.start (stage);
		Enemy enemy = Play.spawn (prefab, 0, y, 6);
		// Waiting in steps of 0.02 s until the first hit times the next checks from that hit: no
		// second hit 0.1 s early, a second hit by 0.1 s late.
		while (Play.player._life == 100) {
			Play.run ("wait 0.02");
		}
		Assert.Equal (100 - damage, Play.player._life);
		Play.run ("wait " + (every - 0.1f));
		Assert.Equal (100 - damage, Play.player._life);
		Play.run ("wait 0.2");
		Assert.Equal (100 - 2 * damage, Play.player._life);
		y = enemy.transform.position.y;
		// Killing it with its own life sets the combo to 1; it then sinks below its height and is
		// gone within about 5 s.
		enemy.takeDamage (enemy._life);
		Assert.Equal ("1", Play.ui._labelCombo.text);
		Play.run ("wait 0.5");
		Assert.True (enemy.transform.position.y < y);
		Play.run ("wait 4.6");
		Assert.False (enemy);
	}

	[Fact]
	public void stagesSpawnUnderARisingCap ()
	{
		Play.start ("0");
		Play.player._life = 10000;
		// Stage 0 holds two enemies at 10 s; by 31 s every enemy except one Enemy0 is an Enemy1.
		Play.run ("wait 10");
		Assert.Equal (2, Play.count ("Enemy"));
		Play.run ("wait 21");
		Assert.Equal (new [] { "Enemy0(Clone)" }, GameObject.FindGameObjectsWithTag ("Enemy").Select (e => e.name).Where (n => n != "Enemy1(Clone)"));

		Play.start ("1");
		Play.player._life = 10000;
		// Stage 1 has four enemies at 9.5 s and five at 10.5 s.
		Play.run ("wait 9.5");
		Assert.Equal (4, Play.count ("Enemy"));
		Play.run ("wait 1");
		Assert.Equal (5, Play.count ("Enemy"));
		// Ammo appears on a PointItemStart, and after it is destroyed the next one appears at
		// another position within 1 s.
		GameObject item = GameObject.FindGameObjectsWithTag ("ItemBullet") [0];
		Vector3 at = item.transform.position;
		Assert.Contains (at, GameObject.FindGameObjectsWithTag ("PointItemStart").Select (p => p.transform.position));
		Object.Destroy (item);
		Play.run ("wait 1");
		Assert.NotEqual (at, GameObject.FindGameObjectsWithTag ("ItemBullet") [0].transform.position);
	}

	[Fact]
	public void fallingOffTheGroundEndsTheGame ()
	{
		Play.start ("0");
		// Walking backwards for 8 s leaves the ground and kills the player: the death clip plays,
		// the view switches to First with the follow camera at height 5.5, the drag stick locks,
		// the light goes off, and a score popup shows and is reported to the platform.
		Play.run ("stick 0 -1", "wait 8");
		Assert.Equal (0, Play.player._life);
		Assert.Equal ("soldierDieFront", Play.player._ani.playing);
		Assert.Equal ("First", Play.ui._labelFPS.text);
		Assert.Equal (5.5f, Camera.main.GetComponent<SmoothFollow> ().height);
		Assert.True (Play.ui._joyStickDragNGUI._isLock);
		Assert.False (Play.player._light.activeSelf);
		Assert.Equal ("Score 0", GameObject.FindGameObjectsWithTag ("Popup") [0].GetComponent<NGUIPopup0> ()._label.text);
		Assert.Contains ("score 0 on stage 0", Play.platform.calls);

		Play.start ("0");
		// Dying mid gun switch still changes to the UI camera and shows exactly one popup.
		Play.run ("tap gun1");
		Play.player.takeDamage (100);
		Assert.Same (Play.ui._cameraMain, Camera.main);
		Assert.Equal (1, Play.count ("Popup"));
	}

	[Fact]
	public void pausePopupRestartsGoesHomeOrResumes ()
	{
		Play.start ("0");
		// Escape pauses with a time scale of 0, a PAUSE popup and the banner; resume undoes all
		// three.
		Play.run ("escape");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("PAUSE", GameObject.FindGameObjectsWithTag ("Popup") [0].GetComponent<NGUIPopup0> ()._label.text);
		Assert.True (Play.platform.banner);
		Play.run ("tap resume");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Play.platform.banner);
		Assert.Equal (0, Play.count ("Popup"));

		Player before = Play.player;
		// Restart gives a new player at the origin and unpauses.
		Play.run ("stick 0 1", "wait 1", "tap pause", "tap restart");
		Assert.NotSame (before, Play.player);
		Assert.Equal (Vector3.zero, Play.player.transform.position);
		Assert.Equal (1, Time.timeScale);
		Play.run ("tap pause");
		// The platform is read before home so that its calls can be checked afterwards; home
		// removes the player and shows one interstitial.
		Platform platform = Play.platform;
		Play.run ("tap home");
		Assert.Null (GameObject.Find ("Player"));
		Assert.Equal (new [] { "interstitial" }, platform.calls.Where (c => c == "interstitial"));
	}

	[Fact]
	public void jumpPadLaunchesThePlayer ()
	{
		Play.start ("0");
		// Walking left for 1.1 s onto the pad and stopping leaves the player 1 to 1.4 units up 0.3
		// s later.
		Play.run ("stick -1 0", "wait 1.1", "stick 0 0", "wait 0.3");
		Assert.InRange (Play.player.transform.position.y, 1, 1.4f);
	}

	[Fact]
	public void inventoryEquipsAttachesAndMovesItems ()
	{
		// Debug.Log writes to the console in the stubs, so console output is captured around start
		// to find the message for item ID 9.
		var log = new System.IO.StringWriter ();
		System.IO.TextWriter console = System.Console.Out;
		System.Console.SetOut (log);
		Play.start ("inventory");
		System.Console.SetOut (console);
		Assert.Contains ("Can't resolve the item ID of 9", log.ToString ());
		InvEquipment equipment = GameObject.Find ("Character").GetComponent<InvEquipment> ();
		InvGameItem sword = equipment.GetItem (InvBaseItem.Slot.Weapon);
		Assert.Equal ("Sword", sword.baseItem.name);
		Assert.InRange (sword.itemLevel, 1, 10);
		Assert.Equal ("Armor", equipment.GetItem (InvBaseItem.Slot.Body).baseItem.name);
		Assert.Equal ("SwordModel(Clone)", GameObject.Find ("PointWeapon").transform.GetChild (0).name);

		// Tapping the weapon slot and then storage slot 1 moves the sword to storage and removes
		// its model.
		Play.run ("tap SlotWeapon", "tap Storage1");
		Assert.Null (equipment.GetItem (InvBaseItem.Slot.Weapon));
		Assert.Equal (0, GameObject.Find ("PointWeapon").transform.childCount);
		Assert.Same (sword, GameObject.Find ("Storage").GetComponent<UIItemStorage> ().GetItem (1));
		// The sword stays held when tapped onto the body slot.
		Play.run ("tap Storage1", "tap SlotBody");
		Assert.Same (sword, UIItemSlot.held);
		// The sword goes back to the weapon slot; after three random taps nothing is held and
		// three of the four slots hold items.
		Play.run ("tap SlotWeapon", "tap random", "tap random", "tap random");
		Assert.Null (UIItemSlot.held);
		Assert.Equal (3, new [] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body, InvBaseItem.Slot.Head }.Count (slot => equipment.GetItem (slot) != null));
	}
}
