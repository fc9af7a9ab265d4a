using UnityEngine;

/// <summary>
/// Spawns a flash and a shell at _rate per second while _on, and sets _isShotReady to signal Gun
/// that a shot can be taken.
/// </summary>
public class MuzzleFlashGenerator : MonoBehaviour
{
		public GameObject _muzzleFlashPrefab;
		public GameObject _bulletCasePrefab;
		public Material[] _materials;
		public Vector3 _velocity;
		/// <summary>
		/// 射击每秒多少次
		/// </summary>
		public float _rate = 8;
		private float _nextMuzzleFlashTime;
		public Transform _pointBulletCase;
		public bool _on = true;
		public bool _isShotReady;

		private void Update ()
		{
				if (_on && Time.time > _nextMuzzleFlashTime) {
						// With _rate 8 this means one flash every 0.125 seconds.
						_nextMuzzleFlashTime = Time.time + 1 / _rate;

						//枪火
						GameObject obj = Instantiate (_muzzleFlashPrefab, transform.position, transform.rotation) as GameObject;
						// Integer Random.Range excludes the max, so rnd always indexes within
						// _materials.
						int rnd = Mathf.RoundToInt (Random.Range (0, _materials.Length));
						obj.renderer.material = _materials [rnd];
						obj.transform.parent = transform;
				
						//子弹壳
						obj = Instantiate (_bulletCasePrefab, _pointBulletCase.position, _pointBulletCase.rotation) as GameObject;//子弹壳出生点
						BulletCase bulletCase = obj.GetComponent<BulletCase> ();
						bulletCase.velocity = transform.TransformDirection (_velocity) + Random.insideUnitSphere * 0.3f;//方向
						_isShotReady = true;
				}
		}
}
