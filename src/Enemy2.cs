/*
 * Drives a flying enemy without navigation: it turns straight at a child of the player, pitch
 * included, and moves forward 10 units per second until within 2 units, then levels out and deals
 * 2 damage once per second. On death it drops its collider, turns on rigidbody gravity so it
 * falls, stops its animation and is destroyed after 5 s.
 */
using UnityEngine;

public class Enemy2 : Enemy
{
		public Animation _ani;
		private Transform _tr;
		private Vector3 _tempRotate;
		private Transform _pointPlayer;
		private Player _player;
		private float _timeAttack;
		private float _timeDamage;
		public AudioSource _soundDie;
		private readonly float _rateAttack = 1f;
	
		private void Awake ()
		{
				_tr = transform;
		}
	
		private void Start ()
		{
				_pointPlayer = GameObject.Find ("Player").transform;
				_player = _pointPlayer.GetComponent<Player> ();
				// The target becomes the player's second child (index 1); the Player component is
				// read from the root before this swap.
				_pointPlayer = _pointPlayer.GetChild (1);
		}
	
		private void Update ()
		{
				if (_player._life <= 0) {
						// After the player dies only pitch and roll are cleared, keeping the last
						// yaw.
						_tempRotate.x = 0;
						_tempRotate.z = 0;
						_tr.rotation = Quaternion.Euler (_tempRotate);
						return;
				}
				if (_mode == ModeEnemy.die) {
						return;
				}
				_tempRotate = Quaternion.LookRotation (_pointPlayer.position - _tr.position).eulerAngles;
				float dis = Vector3.Distance (_tr.position, _pointPlayer.position);
				if (dis > 2f) {
						_tr.rotation = Quaternion.Euler (_tempRotate);
						_tr.Translate (Vector3.forward * Time.deltaTime * 10f);
						_timeAttack = Time.time + 1 / _rateAttack;
				} else {
						_tempRotate.x = 0;
						_tempRotate.z = 0;
						_tr.rotation = Quaternion.Euler (_tempRotate);
						if (Time.time > _timeAttack) {
								_timeAttack = Time.time + 1 / _rateAttack;
								_player.takeDamage (2);
						}
				}
		}
	
		public override void takeDamage (int damage)
		{
				if (_mode == ModeEnemy.die) {
						return;
				}
				_timeDamage = Time.time + 0.7f;
				_life -= damage;
				if (_life <= 0) {
						_player.addScore (1);
						_soundDie.Play ();
						_mode = ModeEnemy.die;
						Destroy (collider);
						rigidbody.useGravity = true;
						Destroy (gameObject, 5);
						_ani.Stop ();
				}
		}
	
		public override void addJump (float add)
		{
	
		}
}
