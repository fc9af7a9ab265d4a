/*
 * Controls the player: moves it from the on-screen stick, fires the current gun from the fire
 * button, and tracks life, score and ammo for two guns, showing them through PlayUIController. Gun
 * changes go through setGun, which in first-person mode runs two iTween moves of _body with
 * callbacks aniGunChange0 then aniGunChange1 and locks the buttons meanwhile. Start must call
 * setGun before anything that reads _gun or _indexGun. Death switches to third-person view and
 * reports the score to ScenePlay.
 */
using UnityEngine;
using System.Collections;

public class Player : Char
{
		/// <summary>
		/// FPS模拟用摄像机
		/// </summary>
		public Camera _cameraFPS;
		/// <summary>
		/// true,FPS 摄像机;false, Third 摄像机
		/// </summary>
		public static bool _isFPS;
		public Transform _trY;

		private int _score;
		public Animation _ani;
		private Transform _tr;
		public GameObject[] _prefabGuns;
		private Gun _gun;
		public Transform _pointGun;
		/// <summary>
		/// 初始化的life
		/// </summary>
		private int _LIFE;
		/// <summary>
		/// 受攻击效果
		/// </summary>
		public UI2DSprite[] _prefabEffectDamage;
		/// <summary>
		/// 是否开枪状态
		/// </summary>
		private bool _isFireState;
		/// <summary>
		/// 角色当前使用的枪
		/// </summary>
		private int _indexGun = -1;
		/// <summary>
		/// 角色当前使用的枪子弹
		/// </summary>
		private int[] _countBullets = new int[2];
		/// <summary>
		/// 角色占用的光源
		/// </summary>
		public GameObject _light;
		/// <summary>
		/// 0 受攻击，1死亡，2吃道具
		/// </summary>
		public AudioSource[] _sounds;
		/// <summary>
		/// 所有身体的
		/// </summary>
		public GameObject _body;
		/// <summary>
		/// 枪改变的时候，临时锁住按钮
		/// </summary>
		private bool _lockButton;
		private Vector3 _tempMove = Vector3.zero;
		/// <summary>
		/// 文字动画效果的分数的预制件
		/// </summary>
		public GameObject _prefabLabelHitScore;
		private PlayUIController _playUIController;
	
		private void Awake ()
		{
				_tr = transform;
				// Gun 0 starts with 2000 rounds and gun 1 with none.
				_countBullets [0] = 2000;
				// The static flag is reset to third-person here; clickCamera in Start toggles it,
				// so play begins in first-person view.
				_isFPS = false;
		}
	
		private void Start ()
		{
				_tr.position = GameObject.Find ("PointPlayerStart").transform.position;
				_playUIController = GameObject.Find ("PlayUIController").GetComponent<PlayUIController> ();
				// The inspector value of _life is kept as the maximum, so the life bar shows a
				// fraction of the starting life.
				_LIFE = _life;
				setLife (_LIFE);
				_ani.CrossFade ("soldierIdle");
				// _indexGun is -1 until this call, so setLabelBullet and clickCamera must come
				// after it; in third-person mode the gun object is created at once.
				setGun (0);
				setLabelBullet ();
				_playUIController._joyStickDragNGUI._trTargetX = _tr;
				clickCamera ();
		}
	
		/// <summary>
		/// 人物的天气
		/// </summary>
		/// <param name='prefab'>
		/// 如果为null,没有天气
		/// </param>
		public void setWeather (GameObject prefab)
		{
				if (prefab == null) {
						return;
				}
				GameObject obj = Instantiate (prefab) as GameObject;
				obj.transform.parent = _tr;
				obj.transform.localPosition = Vector3.zero;
		}
	
		/// <summary>
		/// 设置life的值
		/// </summary>
		/// <param name='life'>
		/// </param>
		private void setLife (int life)
		{
				_life = life;
				// The float cast keeps the fraction: 60 life of 100 gives 0.6 instead of integer
				// 0.
				_playUIController._progressLife.value = _life / (float)_LIFE;
		}
	
		/// <summary>
		/// 设置当前枪的子弹的数量
		/// </summary>
		private void setLabelBullet ()
		{
				_playUIController._labelBullets [_indexGun].text = _countBullets [_indexGun] + string.Empty;
				setLabelBulletShortage ();
		}
	
		/// <summary>
		/// 设置shortage bullet，显示与隐藏
		/// </summary>
		private void setLabelBulletShortage ()
		{
				//子弹数量少显示
				if (_countBullets [0] < 50 && _countBullets [1] <= 5) {//如果零一枪剩余子弹<5,另外一种枪子弹<50
						// Shown only when both guns are low: e.g. counts of 40 and 5 show it,
						// while 40 and 6, or 50 and 0, hide it.
						_playUIController._labelBulletShortage.SetActive (true);
				} else {					
						_playUIController._labelBulletShortage.SetActive (false);
				}
		}
	
		/// <summary>
		/// 使用当前枪的子弹
		/// </summary>
		/// <returns>
		/// 如果当前枪子弹数量>0，true,否则false
		/// </returns>
		public bool useBullet ()
		{
				if (isBullet ()) {
						_countBullets [_indexGun]--;
						setLabelBullet ();
						// When the current gun runs dry and the other still has ammo, the player
						// switches to it and its label is refreshed; in first-person mode the
						// switch animates.
						if (_countBullets [_indexGun] <= 0) {
								int index = _indexGun == 0 ? 1 : 0;
								if (_countBullets [index] > 0) {
										setGun (index);
										setLabelBullet ();
								}
						}
						return true;
				}
				return false;
		}
	
		/// <summary>
		/// 当前枪有没有子弹
		/// </summary>
		/// <returns>
		/// 返回是否有子弹
		/// </returns>
		public bool isBullet ()
		{
				if (_countBullets [_indexGun] <= 0) {
						return false;
				}
				return true;
		}
	
		/// <summary>
		/// 两种枪的子弹是否都为空
		/// </summary>
		/// <returns>
		/// 子弹都为空返回true
		/// </returns>
		public bool isBulletEmpty ()
		{
				if (_countBullets [0] == 0 && _countBullets [1] == 0) {
						return true;
				}
				return false;
		}
	
		/// <summary>
		/// 射杀敌人的时候增加分数
		/// </summary>
		/// <param name='score'>
		/// </param>
		public void addScore (int score)
		{
				// Only kills worth 10 or more spawn a floating hit label; every call still adds to
				// the total and replays the label's scale tween from its start.
				if (score >= 10) {
						GameObject obj = Instantiate (_prefabLabelHitScore)as GameObject;
						LabelHitScore hit = obj.GetComponent<LabelHitScore> ();
						hit.start (score);
				}
				_score += score;
				_playUIController._labelCombo.text = _score + string.Empty;
				TweenScale ts = _playUIController._labelCombo.GetComponent<TweenScale> ();
				ts.ResetToBeginning ();
				ts.Play (true);
		}
	
		public override void takeDamage (int damage)
		{
				// Damage after death is ignored, so repeated hits cannot trigger game over twice.
				if (_life <= 0) {
						return;
				}
				//受攻击效果
				if (GameMain._store == StoreType.Full0) {
						Instantiate (_prefabEffectDamage [0]);
				} else {
						Instantiate (_prefabEffectDamage [1]);
				}
				_life -= damage;
				if (_life <= 0) {
						_ani.CrossFade ("soldierDieFront");
						// Death always uses the third-person camera so the death animation is
						// seen; a gun change in progress must not block the switch.
						if (_isFPS) {//如果FPS模式，换Third模式
								_lockButton = false;
								clickCamera ();
						}
						Camera.main.GetComponent<SmoothFollow> ().height = 5.5f;
						// setLife(0) instead of the remaining value keeps the bar at empty: 5 life
						// hit for 10 would otherwise be -5.
						setLife (0);
						_playUIController._joyStickDragNGUI._isLock = true;
						_light.SetActive (false);
						if (!_sounds [1].isPlaying) {
								_sounds [1].Play ();
						}
						GameObject.Find ("Scene").GetComponent<ScenePlay> ().gameOver (ScenePlay._stage, _score);
						return;
				}
				setLife (_life);
				if (!_sounds [0].isPlaying) {
						_sounds [0].Play ();
				}
		}
	
		public override void addJump (float add)
		{
				// A single upward force on the rigidbody; GroundJump passes 1300.
				rigidbody.AddForce (Vector3.up * add);
		}
	
		/// <summary>
		/// 设置当前使用的枪
		/// </summary>
		/// <param name='index'>
		/// 0或者1
		/// </param>
		private void setGun (int index)
		{
				// Choosing the current gun does nothing; the initial -1 index lets the first
				// setGun(0) through.
				if (index == _indexGun) {
						return;
				}
				_indexGun = index;
				int ii = 0;
				// The active gun's button is tinted white and the rest gray, matched by position
				// in _buttonGuns.
				foreach (UIButton btn in _playUIController._buttonGuns) {
						if (ii == _indexGun) {
								_playUIController._buttonGuns [ii].defaultColor = Color.white;
						} else {
								_playUIController._buttonGuns [ii].defaultColor = Color.gray;
						}
						ii ++;
				}			
				if (_isFPS) {//如果FPS，先换枪位置到下，再上升
						// The body is lowered to local y -1, aniGunChange0 swaps the gun on
						// completion, and the buttons stay locked until the rise back ends in
						// aniGunChange1.
						_lockButton = true;
						//换枪动画	
						Hashtable args = new Hashtable ();
						args.Add ("y", -1);
						args.Add ("islocal", true);
						args.Add ("speed", 7f);
						args.Add ("easetype", iTween.EaseType.linear);
						args.Add ("oncomplete", "aniGunChange0");
						args.Add ("oncompletetarget", gameObject);
						iTween.MoveTo (_body, args);	
						if (_gun != null) {
								_gun.visibleLine (false);
						}
				} else {
						aniGunChange0 ();
				}
		}
	
		/// <summary>
		/// 移动后的回调
		/// </summary>
		private void aniGunChange0 ()
		{
				if (_gun != null) {
						Destroy (_gun.gameObject);
				}
				GameObject g = Instantiate (_prefabGuns [_indexGun]) as GameObject;
				g.transform.parent = _pointGun;
				g.transform.localPosition = Vector3.zero;//!otherwise it will follow mouse changes
				g.transform.localRotation = Quaternion.identity;
				_gun = g.GetComponent<Gun> ();
				if (_isFPS) {//如果FPS
						//换枪动画
						Hashtable args = new Hashtable ();
						args.Add ("y", 0);
						args.Add ("islocal", true);
						args.Add ("speed", 7f);
						args.Add ("easetype", iTween.EaseType.linear);
						args.Add ("oncomplete", "aniGunChange1");
						args.Add ("oncompletetarget", gameObject);
						iTween.MoveTo (_body, args);							
				} else {
						// In third-person mode vertical drag aims the gun itself, so the joystick
						// target follows the new gun object.
						_playUIController._joyStickDragNGUI._trTargetY = g.transform;
				}
		}
	
		/// <summary>
		/// 枪改变的回调
		/// </summary>
		private void aniGunChange1 ()
		{
				_lockButton = false;
		}
	
		/// <summary>
		/// 点击枪层按钮0
		/// </summary>
		public void clickGun0 ()
		{
				if (_lockButton) {
						return;
				}
				setGun (0);
		}
	
		/// <summary>
		/// 点击枪层按钮1
		/// </summary>
		public void clickGun1 ()
		{
				if (_lockButton) {
						return;
				}
				setGun (1);
		}
	
		/// <summary>
		/// 细节开与关
		/// </summary>
		public void clickDetailed ()
		{
				_playUIController._joyStickDragNGUI._isDetailed = !_playUIController._joyStickDragNGUI._isDetailed;
		}
	
		/// <summary>
		/// 点击摄像机按钮
		/// </summary>
		public void clickCamera ()
		{
				if (_lockButton) {
						return;
				}
				// The label names the mode the button switches to next: in first-person it reads
				// Third.
				_isFPS = !_isFPS;
				if (_isFPS) {
						_playUIController._labelFPS.text = "Third";							
				} else {
						_playUIController._labelFPS.text = "First";
				}
				if (_isFPS) {//如果FPS
						// First-person aims vertically with _trY and resets the gun's local
						// rotation; third-person aims with the gun and resets _trY, so aim left
						// over from one mode is not carried into the other.
						_playUIController._joyStickDragNGUI._trTargetY = _trY;
						_gun.transform.localRotation = Quaternion.identity;
						_cameraFPS.gameObject.SetActive (true);
						_playUIController._cameraMain.gameObject.SetActive (false);
				} else {
						_playUIController._joyStickDragNGUI._trTargetY =_gun.transform;
						_trY.localRotation = Quaternion.identity;
						_cameraFPS.gameObject.SetActive (false);
						_playUIController._cameraMain.gameObject.SetActive (true);
				}
		}
	
		/// <summary>
		/// Raises the trigger enter event.
		/// </summary>
		/// <param name='other'>
		/// Other.
		/// </param>
		private void OnTriggerEnter (Collider other)
		{
				// Pickup ammo goes to the gun named by the item's _index, and that gun's label is
				// updated directly, since setLabelBullet only refreshes the current gun.
				if (other.tag == "ItemBullet") {
						ItemBullet item = other.gameObject.GetComponent<ItemBullet> ();
						_countBullets [item._index] += item._countBullet;
						_playUIController._labelBullets [item._index].text = _countBullets [item._index] + string.Empty;				
						setLabelBulletShortage ();
						Destroy (other.gameObject);
						_sounds [2].Play ();
				}
		}
	
		private void Update ()
		{
				if (_life <= 0) {//role die
						// After death the gun is told to stop every frame, which turns off its
						// muzzle flash and stops a looping fire sound.
						_gun.fire (false);
						return;
				}
				//out of plane
				if (_tr.position.y < -10) {
						takeDamage (_LIFE);
						return;
				}				
				if (Time.timeScale == 0) {
						return;
				}	
				VCAnalogJoystickBase stick = VCAnalogJoystickBase.GetInstance ("stick");
				if (stick != null) {
						// Stick axes within ±0.1 count as zero: AxisX 0.05 gives no sideways move,
						// while AxisY 0.5 moves forward 0.5 × 4 = 2 units per second in local
						// space.
						if (stick.AxisX < -0.1f || stick.AxisX > 0.1f) {
								_tempMove.x = stick.AxisX;
						} else {
								_tempMove.x = 0f;
						}
						_tempMove.y = 0f;
						if (stick.AxisY < -0.1f || stick.AxisY > 0.1f) {
								_tempMove.z = stick.AxisY;
						} else {
								_tempMove.z = 0f;
						}
						_tr.Translate (_tempMove * Time.deltaTime * 4);
														
						// A backward stick plays the run animation at speed -1, so it runs in
						// reverse.
						if (stick.AxisY < 0) {
								_ani.CrossFade ("soldierRun");
								_ani ["soldierRun"].speed = -1;
						} else if (stick.AxisY > 0) {
								_ani.CrossFade ("soldierRun");
								_ani ["soldierRun"].speed = 1;
						} else {							
								_ani.CrossFade ("soldierIdle");
						}				
				}
				VCButtonBase button = VCButtonBase.GetInstance ("buttonFire");
				if (button != null) {
						if (button.Pressed) {
								_isFireState = true;
						} else {
								// Releasing the fire button only stops firing when the drag
								// joystick's _isTouchState is false, so firing continues during an
								// aiming drag.
								if(!_playUIController._joyStickDragNGUI._isTouchState){
									_isFireState = false;
								}
						}	
						if (_gun != null) {
								_gun.fire (_isFireState);
						}
				}
		}
}
