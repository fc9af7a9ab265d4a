// The host's part (Unity's scenes, not the engine): builds the scenes the scripts expect, with their
// objects, names, tags and prefabs, and blank art.
using UnityEngine;

public static class Scenes
{
	public static void register ()
	{
		Engine.scenes ["ScenePlay0"] = () => play (0);
		Engine.scenes ["ScenePlay1"] = () => play (1);
		Engine.scenes ["SceneHome"] = () => { };
		Engine.scenes ["inventory"] = inventory;
	}

	static GameObject make (string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		GameObject go = new GameObject (name);
		go.tag = tag;
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	static GameObject prefab (GameObject go)
	{
		Engine.prefab (go);
		return go;
	}

	static void box (GameObject go, float width, float height, float depth, bool trigger = false)
	{
		BoxCollider c = go.AddComponent<BoxCollider> ();
		c.size = new Vector3 (width, height, depth);
		c.center = new Vector3 (0, height / 2, 0);
		c.isTrigger = trigger;
	}

	static AudioSource sound (GameObject go, bool loop = false)
	{
		AudioSource s = go.AddComponent<AudioSource> ();
		s.loop = loop;
		return s;
	}

	// A UI button: a click on it sends the method to the target.
	static GameObject button (string name, Transform parent, GameObject target, string method)
	{
		Tap tap = make (name, parent).AddComponent<Tap> ();
		tap.target = target;
		tap.method = method;
		return tap.gameObject;
	}

	static GameObject effect (string name, string tag, float life)
	{
		GameObject go = make (name, null, 0, 0, 0, tag);
		go.AddComponent<Spark> ()._timeDestory = life;
		return prefab (go);
	}

	static GameObject gun (int index, GameObject[] sparks)
	{
		GameObject go = make ("Gun" + index);
		Gun gun = go.AddComponent<Gun> ();
		gun._damage = 10 + index * 10;
		gun._isSoundFireLoop = index == 1;
		gun._soundFire = sound (go, index == 1);
		gun._prefabSpakes = sparks;
		if (index == 0) {
			go.AddComponent<LineRenderer> ();
		}
		GameObject muzzle = make ("Muzzle", go.transform, 0, 0, 0.6f);
		gun._pointRay = muzzle.transform;
		MuzzleFlashGenerator flash = muzzle.AddComponent<MuzzleFlashGenerator> ();
		gun._muzzleFlash = flash;
		flash._on = false;
		flash._rate = 8 + index * 4;
		flash._pointBulletCase = muzzle.transform;
		flash._velocity = new Vector3 (1, 1, 0);
		flash._materials = new [] { new Material () };
		flash._muzzleFlashPrefab = make ("MuzzleFlash", null, 0, 0, 0, "MuzzleFlash");
		flash._muzzleFlashPrefab.AddComponent<Renderer> ();
		flash._muzzleFlashPrefab.AddComponent<muzzleFlash> ();
		flash._bulletCasePrefab = make ("BulletCase", null, 0, 0, 0, "BulletCase");
		flash._bulletCasePrefab.AddComponent<BulletCase> ();
		prefab (flash._muzzleFlashPrefab);
		prefab (flash._bulletCasePrefab);
		return prefab (go);
	}

	static GameObject enemy (int type, int life)
	{
		GameObject go = make ("Enemy" + type, null, 0, 0, 0, "Enemy");
		if (type == 2) {
			go.AddComponent<SphereCollider> ();
			go.AddComponent<Rigidbody> ().useGravity = false;
			Enemy2 flying = go.AddComponent<Enemy2> ();
			flying._ani = go.AddComponent<Animation> ();
			flying._soundDie = sound (go);
			flying._life = life;
			return prefab (go);
		}
		box (go, 1, 2, 1);
		go.AddComponent<Animator> ();
		NavMeshAgent nav = go.AddComponent<NavMeshAgent> ();
		nav.stoppingDistance = type == 0 ? 6 : 1.5f;
		if (type == 0) {
			Enemy0 shooter = go.AddComponent<Enemy0> ();
			shooter._soundDie = sound (go);
			shooter._pointBulletStart = make ("PointBullet", go.transform, 0, 1.3f, 0.6f).transform;
			shooter._prefabBullet = effect ("EnemyBullet", "Untagged", 3);
			shooter._life = life;
		} else if (type == 1) {
			Enemy1 melee = go.AddComponent<Enemy1> ();
			melee._soundDie = sound (go);
			melee._life = life;
		} else {
			Enemy3 melee = go.AddComponent<Enemy3> ();
			melee._soundDie = sound (go);
			melee._life = life;
		}
		return prefab (go);
	}

	static GameObject item (int index, int count)
	{
		GameObject go = make ("ItemBullet" + index, null, 0, 0, 0, "ItemBullet");
		SphereCollider c = go.AddComponent<SphereCollider> ();
		c.center = new Vector3 (0, 0.5f, 0);
		c.isTrigger = true;
		ItemBullet item = go.AddComponent<ItemBullet> ();
		item._index = index;
		item._countBullet = count;
		return prefab (go);
	}

	static GameObject popup (string name, bool resume)
	{
		GameObject go = make (name, null, 0, 0, 0, "Popup");
		NGUIPopup0 popup = go.AddComponent<NGUIPopup0> ();
		popup._label = make ("Label", go.transform).AddComponent<UILabel> ();
		button ("restart", go.transform, go, "clickRestart");
		button ("home", go.transform, go, "clickHome");
		if (resume) {
			button ("resume", go.transform, go, "clickResume");
		}
		return prefab (go);
	}

	static void play (int stage)
	{
		box (make ("Ground", null, 0, -1, 0), 40, 1, 40);
		box (make ("Wall", null, 0, 0, 12), 10, 3, 1);
		GameObject jump = make ("GroundJump", null, -5, 0, 0);
		box (jump, 2, 0.2f, 2, true);
		jump.AddComponent<GroundJump> ();
		make ("PointPlayerStart");
		for (int i = 0; i < 4; i++) {
			float x = i % 2 == 0 ? 12 : -12, z = i < 2 ? 12 : -12;
			make ("PointEnemyStart" + i, null, x, 0, z, "PointEnemyStart");
			if (stage == 1) {
				make ("PointEnemyStartFly" + i, null, x, 6, z, "PointEnemyStartFly");
				make ("PointItemStart" + i, null, x / 2, 0, z / 2, "PointItemStart");
			}
		}

		GameObject scene = make ("Scene");
		ScenePlay scenePlay = scene.AddComponent<ScenePlay> ();
		scenePlay._music = sound (scene, true);
		scenePlay._platform = scene.AddComponent<Platform> ();
		scenePlay._prefabItems = new [] { item (0, 100), item (1, 30) };
		scenePlay._prefabPopup1 = popup ("PopupGameOver", false);
		scenePlay._prefabPopup2 = popup ("PopupPause", true);
		ScenePlayStage stageScript = stage == 0 ? (ScenePlayStage)scene.AddComponent<ScenePlayStage0> () : scene.AddComponent<ScenePlayStage1> ();
		if (stage == 0) {
			stageScript._prefabEnemys = new [] { enemy (0, 30), enemy (1, 20) };
		} else {
			stageScript._prefabEnemys = new [] { enemy (3, 30), enemy (2, 10), enemy (1, 20) };
			stageScript._prefabRain = make ("Rain");
			GameObject plane = make ("RainPlane", stageScript._prefabRain.transform, 0, 3, 0);
			plane.AddComponent<Renderer> ();
			plane.AddComponent<ScrollUV> ();
			prefab (stageScript._prefabRain);
		}

		GameObject go = make ("Player", null, 0, 0, 0, "Player");
		box (go, 1, 2, 1);
		go.AddComponent<Rigidbody> ().mass = 5;
		Player player = go.AddComponent<Player> ();
		player._life = 100;
		player._ani = go.AddComponent<Animation> ();
		player._sounds = new [] { sound (go), sound (go), sound (go) };
		player._body = make ("Body", go.transform);
		player._trY = make ("Pitch", player._body.transform, 0, 1.6f).transform;
		player._cameraFPS = make ("CameraFPS", player._trY, 0, 0, 0, "MainCamera").AddComponent<Camera> ();
		player._pointGun = make ("PointGun", player._trY, 0.3f, -0.3f, 0.4f).transform;
		make ("Head", go.transform, 0, 1.5f);
		player._light = make ("Light", go.transform, 0, 3);
		GameObject[] sparks = { effect ("SparkWall", "Spark", 0.5f), effect ("SparkEnemy0", "Spark", 0.5f), effect ("SparkEnemy3", "Spark", 0.5f) };
		player._prefabGuns = new [] { gun (0, sparks), gun (1, sparks) };
		player._prefabEffectDamage = new [] { effect ("EffectDamage0", "Untagged", 0.5f).AddComponent<UI2DSprite> (), effect ("EffectDamage1", "Untagged", 0.5f).AddComponent<UI2DSprite> () };
		player._prefabLabelHitScore = make ("LabelHitScore", null, 0, 0, 0, "LabelHitScore");
		player._prefabLabelHitScore.AddComponent<UILabel> ();
		player._prefabLabelHitScore.AddComponent<LabelHitScore> ();
		TweenScale tween = player._prefabLabelHitScore.AddComponent<TweenScale> ();
		tween.to = new Vector3 (2, 2, 2);
		tween.duration = 0.5f;
		tween.callWhenFinished = "end";
		prefab (player._prefabLabelHitScore);

		GameObject uiObject = make ("PlayUIController");
		Transform ui = uiObject.transform;
		PlayUIController controller = uiObject.AddComponent<PlayUIController> ();
		GameObject cameraMain = make ("CameraMain", ui, 0, 5, -10, "MainCamera");
		controller._cameraMain = cameraMain.AddComponent<Camera> ();
		cameraMain.AddComponent<SmoothFollow> ().target = go.transform;
		controller._labelFPS = make ("LabelFPS", ui).AddComponent<UILabel> ();
		controller._labelCombo = make ("LabelCombo", ui).AddComponent<UILabel> ();
		controller._labelCombo.gameObject.AddComponent<TweenScale> ().to = new Vector3 (1.5f, 1.5f, 1.5f);
		controller._labelBullets = new [] { make ("LabelBullet0", ui).AddComponent<UILabel> (), make ("LabelBullet1", ui).AddComponent<UILabel> () };
		controller._labelBullets [1].text = controller._labelCombo.text = "0";
		controller._progressLife = make ("ProgressLife", ui).AddComponent<UISlider> ();
		controller._buttonGuns = new [] { button ("gun0", ui, go, "clickGun0").AddComponent<UIButton> (), button ("gun1", ui, go, "clickGun1").AddComponent<UIButton> () };
		button ("camera", ui, go, "clickCamera");
		button ("detail", ui, go, "clickDetailed");
		button ("pause", ui, scene, "clickPause");
		controller._joyStickDragNGUI = make ("JoyStickDrag", ui).AddComponent<JoyStickDragNGUI> ();
		controller._labelBulletShortage = make ("LabelBulletShortage", ui);
		make ("stick", ui).AddComponent<VCAnalogJoystickBase> ();
		make ("buttonFire", ui).AddComponent<VCButtonBase> ();
	}

	static void inventory ()
	{
		InvDatabase database = make ("Database").AddComponent<InvDatabase> ();
		string[] names = { "Sword", "Shield", "Armor", "Helmet", "Axe" };
		InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body, InvBaseItem.Slot.Head, InvBaseItem.Slot.Weapon };
		for (int i = 0; i < names.Length; i++) {
			InvBaseItem item = new InvBaseItem ();
			item.name = names [i];
			item.slot = slots [i];
			item.minItemLevel = 1 + i * 5;
			item.maxItemLevel = 10 + i * 5;
			item.model = prefab (make (names [i] + "Model"));
			database.items.Add (item);
		}

		GameObject character = make ("Character");
		InvEquipment equipment = character.AddComponent<InvEquipment> ();
		character.AddComponent<EquipItems> ().itemIDs = new [] { 0, 2, 9 };
		make ("random").AddComponent<EquipRandomItem> ().equipment = equipment;
		foreach (InvBaseItem.Slot slot in new [] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body, InvBaseItem.Slot.Head }) {
			make ("Point" + slot, character.transform).AddComponent<InvAttachmentPoint> ().slot = slot;
			UIEquipmentSlot equipmentSlot = make ("Slot" + slot).AddComponent<UIEquipmentSlot> ();
			equipmentSlot.equipment = equipment;
			equipmentSlot.slot = slot;
		}
		UIItemStorage storage = make ("Storage").AddComponent<UIItemStorage> ();
		storage.maxItemCount = 3;
		for (int i = 0; i < 3; i++) {
			UIStorageSlot storageSlot = make ("Storage" + i).AddComponent<UIStorageSlot> ();
			storageSlot.storage = storage;
			storageSlot.slot = i;
		}
	}
}

// A clickable UI element: the click sends its method to its target.
public class Tap : MonoBehaviour
{
	public GameObject target;
	public string method;

	void OnClick ()
	{
		target.SendMessage (method);
	}
}
