/*
 * Animates one ejected shell for half a second: it faces the main camera, spins about its own z
 * axis at a random rate, falls under gravity from the velocity its spawner sets, and shrinks
 * toward zero before it is destroyed.
 */
using UnityEngine;

public class BulletCase : MonoBehaviour
{
		private float destroyTime;
		private float life = 0.5f;
		public Vector3 velocity;
		private float gravity = 9.8f;
		private float turnSpeed;
		private float turnAngle;
		private Vector3 _temp;

		private void  Start ()
		{
				destroyTime = Time.time + life;
				turnAngle = Random.value * 360;
				turnSpeed = Random.Range (-360f, 360f);
		}

		private void  Update ()
		{
				if (Time.time > destroyTime) {
						Destroy (gameObject);
				}

				transform.LookAt (Camera.main.transform.position);
				
				turnAngle += turnSpeed * Time.deltaTime;
				// LookAt replaces the rotation every frame, so the accumulated turnAngle is added
				// back on top of it rather than onto last frame's spin.
				_temp = transform.localRotation.eulerAngles;
				_temp.z += turnAngle;
				transform.localRotation = Quaternion.Euler (_temp);

				velocity.y -= gravity * Time.deltaTime;
				transform.position += velocity * Time.deltaTime;

				transform.localScale = Vector3.Lerp (transform.localScale, Vector3.zero, Time.deltaTime * life * 2);
		}
}
