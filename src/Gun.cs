using UnityEngine;

/// <summary>
/// Hitscan weapon: each muzzle flash tick takes one round and casts a 100-unit ray.
/// </summary>
public class Gun : MonoBehaviour
{
		private RaycastHit _hitTarget;
		public int _damage = 10;
		/// <summary>
		/// 射击的枪火
		/// </summary>
		public MuzzleFlashGenerator _muzzleFlash;
		/// <summary>
		/// 射击的声音
		/// </summary>
		public AudioSource _soundFire;
		/// <summary>
		/// 射击的声音是否循环
		/// </summary>
		public bool _isSoundFireLoop;
		/// <summary>
		/// 火花预制件
		/// 0 wall,1enemy0,2enemy3
		/// </summary>
		public GameObject[] _prefabSpakes;
		private Player _player;
		/// <summary>
		/// 射击射线的初始点
		/// </summary>
		public Transform _pointRay;
		/// <summary>
		/// 射击线
		/// </summary>
		private LineRenderer _lineRenderer;
		/// <summary>
		/// 是否显示射击线
		/// </summary>
		private bool _isLineView;
	
		private void Start ()
		{
				_player = GameObject.Find ("Player").GetComponent<Player> ();
				_lineRenderer = GetComponent<LineRenderer> (); 
				if (_lineRenderer != null) {
						_isLineView = true;
				}
		}
	
		/// <summary>
		/// 视野射击线
		/// </summary>
		/// <param name='isView'>
		/// 是否显示
		/// </param>
		public void visibleLine (bool isView)
		{
				if (_lineRenderer == null) {
						return;
				}
				_isLineView = isView;
				if (!isView) {
						// Collapses the line to the muzzle so no old sight line stays visible.
						_lineRenderer.SetPosition (1, _pointRay.position);
				}
		}
	
		/// <summary>
		/// 开火
		/// </summary>
		/// <param name='isFire'>
		/// 是否开火
		/// </param>
		public void fire (bool isFire)
		{
				if (_player == null) {
						return;
				}
				if (_lineRenderer != null && _isLineView) {
						_lineRenderer.SetPosition (0, _pointRay.position);														
						_lineRenderer.SetPosition (1, _pointRay.position + _pointRay.forward * 30);
				}
				// Looping sounds play while the trigger is held and stop when released or empty.
				if (_isSoundFireLoop) {//如果声音是循环的			
						if (_soundFire.isPlaying) {//正在播放
								if (!isFire) {
										_soundFire.Stop ();
								} else {
										//如果当前枪没子弹了
										if (!_player.isBullet ()) {
												_muzzleFlash._on = false;
												_soundFire.Stop ();
												return;
										}
								}
						} else {
								if (isFire) {
										//如果当前枪没子弹了
										if (!_player.isBullet ()) {
												_muzzleFlash._on = false;
												return;
										}
										_soundFire.Play ();
								}
						}
				}
				//如果当前枪没子弹了
				if (!_player.isBullet ()) {
						_muzzleFlash._on = false;
						return;
				}
				_muzzleFlash._on = isFire;
				// _isShotReady is set by MuzzleFlashGenerator on each flash, so shots follow its rate
				// instead of the frame rate.
				if (isFire && _muzzleFlash._isShotReady) {
						_muzzleFlash._isShotReady = false;
						//开火使用子弹
						if (!_player.useBullet ()) {
								return;
						}
						if (!_isSoundFireLoop) {
								_soundFire.Play ();
						}
						if (Physics.Raycast (_pointRay.position, _pointRay.forward, out _hitTarget, 100)) {
								if (_hitTarget.transform.tag == "Enemy") {
										_hitTarget.transform.GetComponent<Enemy> ().takeDamage (_damage);
										// The spark depends on the store type: index 1 for Full0,
										// otherwise 2; index 0 is for non-enemy hits.
										if (GameMain._store == StoreType.Full0) {
												Instantiate (_prefabSpakes [1], _hitTarget.point, _pointRay.rotation);
										} else {
												Instantiate (_prefabSpakes [2], _hitTarget.point, _pointRay.rotation);														
										}
								} else {								
										Instantiate (_prefabSpakes [0], _hitTarget.point, _pointRay.rotation);
								}
						}
				} 
		}
}
