/*
 * Ammo pickup whose _index and _countBullet Player reads on contact; it spins one degree per frame
 * about Y and destroys itself after 20 s.
 */
using UnityEngine;

public class ItemBullet : MonoBehaviour
{
		public int _countBullet=100;
		/// <summary>
		/// 子弹的类型，对应枪的下标
		/// </summary>
		public int _index;
		private Transform _tr;
		private Vector3 _rotateV=new Vector3 (0, 1, 0);
	
		private void Awake ()
		{
				_tr = transform;
				Destroy (gameObject, 20);
		}

		private void Update ()
		{
				_tr.Rotate (_rotateV);
		}
}
