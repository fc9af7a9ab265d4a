/*
 * Drives a melee enemy: beyond 2 units it walks to the player on its NavMeshAgent, and within 2
 * units it turns to face the player and hits for 10 damage on a cooldown. takeDamage raises a
 * damage animation flag that Update clears after 0.7 s, and a kill adds 1 score, plays the die
 * animation and removes the body after 5 s.
 */
using UnityEngine;

public class Enemy1 : Enemy
{
		private NavMeshAgent _nav;
		private Transform _tr;
		private Vector3 _tempRotate;
		private Transform _pointPlayer;
		private Player _player;
		private Animator _animator;
		private float _timeAttack;
		private float _timeDamage;
		public AudioSource _soundDie;
		private Vector3 _tempMove = Vector3.zero;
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
				if (Time.time > _timeDamage) {
						_animator.SetBool ("damage", false);
				}
				// Once the player is dead, the attack and walk animations are cleared every frame
				// and nothing else runs.
				if (_player._life <= 0) {
						_animator.SetBool ("attack", false);
						_animator.SetFloat ("speed", 0);
						return;
				}
				if (_mode == ModeEnemy.die) {
						return;
				}
				float dis = Vector3.Distance (_tr.position, _pointPlayer.position);
				// Distance is measured between origins: e.g. 2.5 units keeps walking, 1.8 attacks.
				if (dis > 2f) {
						_nav.destination = _pointPlayer.position;
						_animator.SetBool ("attack", false);
						if (Common.equalsPointion (_tempMove, _tr.position, 0.01f)) {
								_animator.SetFloat ("speed", 0);						
						} else {
								_animator.SetFloat ("speed", 1);
						}
						_tempMove = _tr.position;
						// Resetting the cooldown while approaching means the first hit lands 2 s
						// after coming within range, not at once.
						_timeAttack = Time.time + 1 / _rateAttack;
				} else {
						_animator.SetBool ("attack", true);
						_tempRotate = Quaternion.LookRotation (_pointPlayer.position - _tr.position).eulerAngles;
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
				_animator.SetBool ("damage", true);
				_timeDamage = Time.time + 0.7f;
				_life -= damage;
				if (_life <= 0) {
						_player.addScore (1);
						_soundDie.Play ();
						_mode = ModeEnemy.die;
						_nav.Stop ();
						_animator.SetBool ("die", true);
						Destroy (_nav);
						Destroy (collider);
						_tr.Translate (new Vector3 (0, -0.3f, 0));
						Destroy (gameObject, 5);
				}
		}
	
		public override void addJump (float add)
		{
	
		}
}
