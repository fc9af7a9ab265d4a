/*
 * Hit effect that removes itself _timeDestory seconds after Start, 0.5 by default.
 */
using UnityEngine;

public class Spark : MonoBehaviour
{
		public float _timeDestory=0.5f;

		private void Start ()
		{
				Destroy (gameObject, _timeDestory);
		}
}
