/*
 * Drives a ranged enemy that chases the player on its NavMeshAgent, spawns bullet prefabs at a
 * muzzle point when a forward ray sees the player, and on death adds 10 score, tips over with
 * iTween and calls ScenePlay.startItem at its position. Start finds the object named Player, so
 * that object must exist by then. Every shot goes through startBullet, which holds the cooldown.
 */
using UnityEngine;
using System.Collections;

public class Enemy0 : Enemy
{
		private NavMeshAgent _nav;
		private Transform _tr;
		private Transform _pointPlayer;
		private Player _player;
		private Animator _animator;
		public GameObject _prefabBullet;
		public Transform _pointBulletStart;
		private Vector3 _tempRotate;
		private Vector3 _tempMove = Vector3.zero;
		private RaycastHit _hitTarget;
		public AudioSource _soundDie;
		private float _timeAttack;
		private readonly float _rateAttack = 0.5f;
	
		private void Awake ()
		{
				_nav = GetComponent<NavMeshAgent> ();
				_tr = transform;
				_animator = GetComponent<Animator> ();
		}
	
		private void Start ()
		{
				_pointPlayer = GameObject.Find ("Player").transform;
				_player = _pointPlayer.GetComponent<Player> ();
				startBullet ();
		}
	
		private void Update ()
		{
				switch (_mode) {
				case ModeEnemy.pursuit:
						_nav.destination = _pointPlayer.position;
						// A position unchanged within 0.01 since last frame counts as standing
						// still; only then does it idle and turn to face the player on the
						// horizontal plane, with pitch and roll zeroed.
						if (Common.equalsPointion (_tempMove, _tr.position, 0.01f)) {
								_animator.SetFloat ("speed", 0);
								_tempRotate = Quaternion.LookRotation (_pointPlayer.position - _tr.position).eulerAngles;
								_tempRotate.x = 0;
								_tempRotate.z = 0;
								_tr.rotation = Quaternion.Euler (_tempRotate);
						} else {
								_animator.SetFloat ("speed", 1);
						}
						_tempMove = _tr.position;
						break;
				}
		
				// The ray reaches 15 units from the muzzle; the cooldown in startBullet still
				// limits how often a sighting becomes a shot.
				if (Physics.Raycast (_pointBulletStart.position, _pointBulletStart.forward, out _hitTarget, 15)) {
						if (_hitTarget.transform.tag == "Player") {			
								startBullet ();
						}
				}
		}
	
		private void startBullet ()
		{
				// No shots once the player or this enemy is dead.
				if (_player._life <= 0 || _mode == ModeEnemy.die) {
						return;
				}
				if (Time.time < _timeAttack) {
						return;
				}
				// A _rateAttack of 0.5 gives 1 / 0.5 = 2 seconds between shots.
				_timeAttack = Time.time + 1 / _rateAttack;
				GameObject obj = Instantiate (_prefabBullet, _pointBulletStart.position, _pointBulletStart.rotation) as GameObject;
				Invoke ("startBullet", 1);
		}
	
		public override void takeDamage (int damage)
		{
				if (_mode == ModeEnemy.die) {
						return;
				}
				_life -= damage;
				if (_life <= 0) {
						_player.addScore (10);
						_soundDie.Play ();
						_mode = ModeEnemy.die;
						_nav.Stop ();
						_animator.speed = 0;
						Destroy (_nav);
						Destroy (collider);
						Hashtable args = new Hashtable ();
						args.Add ("x", -90);
						args.Add ("speed", 200f);
						args.Add ("easetype", iTween.EaseType.linear);
						iTween.RotateTo (this.gameObject, args);
						Destroy (gameObject, 5);
						GameObject.Find ("Scene").GetComponent<ScenePlay> ().startItem (this._tr.position);
				}
		}
	
		public override void addJump (float add)
		{
		}
}
