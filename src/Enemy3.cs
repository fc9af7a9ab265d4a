/*
 * Each frame, Update either steers the nav agent toward the object named Player or, within 2
 * units, faces it and hits it on a timer; takeDamage runs when the enemy is shot. The two share
 * _mode: once takeDamage sets it to die, Update stops acting and later hits are ignored. Start
 * must find the player before Update reads its life.
 */
using UnityEngine;

/// <summary>
/// Melee enemy like Enemy1 without the hit animation: 10 damage every 2 seconds within 2 units.
/// </summary>
public class Enemy3 : Enemy
{
		private NavMeshAgent _nav;
		private Transform _tr;
		private Vector3 _tempRotate;
		private Transform _pointPlayer;
		private Player _player;
		private Animator _animator;
		private float _timeAttack;
		public AudioSource _soundDie;
		private Vector3 _tempMove = Vector3.zero;
		/// <summary>
		/// Used as 1 / _rateAttack, so 0.5 gives a 2-second gap between hits.
		/// </summary>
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
		}
	
		private void Update ()
		{
				// A dead player stops this enemy even while it is still alive.
				if (_player._life <= 0) {
						_animator.SetBool ("attack", false);
						_animator.SetFloat ("speed", 0);
						return;
				}
				if (_mode == ModeEnemy.die) {
						return;
				}
				float dis = Vector3.Distance (_tr.position, _pointPlayer.position);
				// Beyond 2 units it chases and keeps resetting the attack timer, so the first hit
				// comes 2 seconds after arriving.
				if (dis > 2f) {
						_nav.destination = _pointPlayer.position;
						_animator.SetBool ("attack", false);
						// Compares against the previous frame's position, stored just below, to
						// pick the idle or run animation.
						if (Common.equalsPointion (_tempMove, _tr.position, 0.01f)) {
								_animator.SetFloat ("speed", 0);						
						} else {
								_animator.SetFloat ("speed", 1);
						}
						_tempMove = _tr.position;
						_timeAttack = Time.time + 1 / _rateAttack;
				} else {
						_animator.SetBool ("attack", true);
						_tempRotate = Quaternion.LookRotation (_pointPlayer.position - _tr.position).eulerAngles;
						// Zeroing pitch and roll keeps the enemy upright, turning only around Y.
						_tempRotate.x = 0;
						_tempRotate.z = 0;
						_tr.rotation = Quaternion.Euler (_tempRotate);
						if (Time.time > _timeAttack) {
								_timeAttack = Time.time + 1 / _rateAttack;
								_player.takeDamage (10);
						}
				}
		}
	
		public override void takeDamage (int damage)
		{
				if (_mode == ModeEnemy.die) {
						return;
				}
				_life -= damage;
				if (_life <= 0) {
						// One point stays below Player.addScore's threshold of 10, so no floating
						// score label appears.
						_player.addScore (1);
						_soundDie.Play ();
						_mode = ModeEnemy.die;
						_nav.Stop ();
						_animator.SetBool ("die", true);
						Destroy (_nav);
						Destroy (collider);
						// Sinks the body 0.3 units after the collider is removed.
						_tr.Translate (new Vector3 (0, -0.3f, 0));
						Destroy (gameObject, 5);
				}
		}
	
		public override void addJump (float add)
		{
	
		}
}
