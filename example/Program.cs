// The start (the host's part, not the engine): loads a stage through GameMain.scenePlay, or the
// inventory scene, turns typed commands into a player's touches, buttons and keys, runs frames and
// prints what the screen shows.
using System.Text;
using UnityEngine;

public static class Host
{
	// "0" or "1" for a stage, or "inventory".
	public static void start (string scene)
	{
		Scenes.register ();
		if (scene == "inventory") {
			Application.LoadLevel (scene);
		} else {
			GameMain.scenePlay (int.Parse (scene));
		}
		Engine.frame ();
		Engine.frame ();
	}

	// Runs one command and the frames it takes; false for an unknown one.
	public static bool command (string line)
	{
		string[] w = line.Split (' ', System.StringSplitOptions.RemoveEmptyEntries);
		string verb = w.Length > 0 ? w [0] : "";
		VCAnalogJoystickBase stick = VCAnalogJoystickBase.GetInstance ("stick");
		VCButtonBase fire = VCButtonBase.GetInstance ("buttonFire");
		GameObject drag = GameObject.Find ("JoyStickDrag"), named = w.Length == 2 ? GameObject.Find (w [1]) : null;
		int frames = 1;
		if (verb == "wait" && w.Length == 2) {
			frames = (int)System.Math.Round (float.Parse (w [1]) / Engine.frameTime);
		} else if (verb == "stick" && w.Length == 3 && stick != null) {
			stick.AxisX = float.Parse (w [1]);
			stick.AxisY = float.Parse (w [2]);
		} else if (verb == "fire" && w.Length == 2 && fire != null) {
			fire.Pressed = w [1] == "on";
		} else if (verb == "hold" && w.Length == 2 && drag != null) {
			drag.SendMessage ("OnPress", w [1] == "on");
		} else if (verb == "drag" && w.Length == 3 && drag != null) {
			drag.SendMessage ("OnDrag", new Vector2 (float.Parse (w [1]), float.Parse (w [2])));
		} else if (verb == "tap" && named != null) {
			named.SendMessage ("OnClick");
		} else if (verb == "escape") {
			Engine.press (KeyCode.Escape);
		} else {
			return false;
		}
		GameObject player = GameObject.Find ("Player");
		for (int i = 0; i < frames; i++) {
			Engine.frame ();
		}
		// A scene just loaded shows after its first frame.
		if (GameObject.Find ("Player") != player) {
			Engine.frame ();
		}
		return true;
	}

	public static string screen ()
	{
		if (GameObject.Find ("Character") != null) {
			return inventory ();
		}
		GameObject player = GameObject.Find ("Player");
		if (player == null) {
			return "home";
		}
		PlayUIController ui = GameObject.Find ("PlayUIController").GetComponent<PlayUIController> ();
		var s = new StringBuilder ();
		s.AppendFormat ("life {0:F2} | score {1} | ammo {2} / {3}{4} | camera button {5} | gun buttons {6} {7}",
			ui._progressLife.value, ui._labelCombo.text, ui._labelBullets [0].text, ui._labelBullets [1].text,
			ui._labelBulletShortage.activeSelf ? " | LOW AMMO" : "", ui._labelFPS.text, colour (ui._buttonGuns [0]), colour (ui._buttonGuns [1]));
		foreach (GameObject popup in GameObject.FindGameObjectsWithTag ("Popup")) {
			s.Append (" | popup \"" + popup.GetComponent<NGUIPopup0> ()._label.text + "\"");
		}
		s.Append (Time.timeScale == 0 ? " | paused" : "");
		s.Append (GameObject.Find ("Scene").GetComponent<Platform> ().banner ? " | banner\n" : "\n");
		Transform t = player.transform, body = player.GetComponent<Player> ()._body.transform;
		Gun[] guns = GameObject.Find ("PointGun").transform.GetComponentsInChildren<Gun> ();
		s.AppendFormat ("player {0} heading {1:F0} pitch {2:F0} | {3} | body {4:F2} | light {5} | {6}{7}\n", t.position, t.eulerAngles.y,
			ui._joyStickDragNGUI._trTargetY.localRotation.eulerAngles.x, player.GetComponent<Animation> ().playing, body.localPosition.y,
			GameObject.Find ("Light") != null ? "on" : "off", guns.Length > 0 ? guns [0].name : "-", guns.Length > 0 && guns [0]._soundFire.isPlaying ? " firing sound" : "");
		s.AppendFormat ("camera {0} at {1} | flashes {2} shells {3} sparks {4}", Camera.main.name, Camera.main.transform.position,
			count ("MuzzleFlash"), count ("BulletCase"), count ("Spark"));
		foreach (GameObject label in GameObject.FindGameObjectsWithTag ("LabelHitScore")) {
			s.Append (" | label \"" + label.GetComponent<UILabel> ().text + "\"");
		}
		GameObject rain = GameObject.Find ("RainPlane");
		if (rain != null) {
			Vector2 offset = rain.renderer.material.mainTextureOffset;
			s.AppendFormat ("\nrain on the player, texture offset ({0:F2}, {1:F2})", offset.x, offset.y);
		}
		foreach (GameObject e in GameObject.FindGameObjectsWithTag ("Enemy")) {
			Enemy enemy = e.GetComponent<Enemy> ();
			s.AppendFormat ("\n{0} at {1} life {2} {3}", e.name, e.transform.position, enemy._life, enemy._mode);
		}
		foreach (GameObject item in GameObject.FindGameObjectsWithTag ("ItemBullet")) {
			s.AppendFormat ("\n{0} at {1}", item.name, item.transform.position);
		}
		return s.ToString ();
	}

	static int count (string tag) { return GameObject.FindGameObjectsWithTag (tag).Length; }
	static string colour (UIButton b) { return b.defaultColor.r == 1 ? "white" : "gray"; }

	static string inventory ()
	{
		var s = new StringBuilder ();
		InvEquipment equipment = GameObject.Find ("Character").GetComponent<InvEquipment> ();
		foreach (InvAttachmentPoint point in equipment.GetComponentsInChildren<InvAttachmentPoint> ()) {
			s.AppendFormat ("{0}: {1} | model {2}\n", point.slot, describe (equipment.GetItem (point.slot)),
				point.transform.childCount > 0 ? point.transform.GetChild (0).name : "-");
		}
		UIItemStorage storage = GameObject.Find ("Storage").GetComponent<UIItemStorage> ();
		s.AppendFormat ("storage: {0} | {1} | {2}\nheld: {3}", describe (storage.GetItem (0)), describe (storage.GetItem (1)),
			describe (storage.GetItem (2)), describe (UIItemSlot.held));
		return s.ToString ();
	}

	static string describe (InvGameItem item)
	{
		return item == null ? "-" : item.baseItem.name + " " + item.quality + " level " + item.itemLevel;
	}
}

static class Program
{
	static void Main (string[] args)
	{
		Host.start (args.Length > 0 ? args [0] : "0");
		System.Console.WriteLine (Host.screen ());
		string line;
		while ((line = System.Console.ReadLine ()) != null) {
			System.Console.WriteLine ("> " + line);
			bool done;
			try {
				done = Host.command (line);
			} catch (System.FormatException) {
				done = false;
			}
			System.Console.WriteLine (done ? Host.screen () : "unknown command, or nothing by that name: " + line);
		}
	}
}
