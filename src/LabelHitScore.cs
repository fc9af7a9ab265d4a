/*
 * Floating score label: start shows a plus sign and the score, end destroys the label object.
 */
using UnityEngine;

public class LabelHitScore : MonoBehaviour
{
		public void start (int score)
		{
				GetComponent<UILabel> ().text = "+" + score;
		}
	
		public void end ()
		{
				Destroy (gameObject);
		}
}
