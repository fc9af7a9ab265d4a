/*
 * Trigger pad that calls addJump(1300) on the Char component of any object tagged Player that
 * enters it.
 */
using UnityEngine;

public class GroundJump : MonoBehaviour
{
		private void Start ()
		{
	
		}
	
		private void Update ()
		{
	
		}
	
		private void OnTriggerEnter (Collider other)
		{
				if (other.tag == "Player") {
						other.gameObject.GetComponent<Char> ().addJump (1300);
				}
		}
}
