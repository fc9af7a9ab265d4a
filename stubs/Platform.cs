// Stand-in for the ad and leaderboard services (not rebuilt): records and logs each call the game
// makes, so a run and a test can read what it asked for.
using System.Collections.Generic;
using UnityEngine;

public class Platform : MonoBehaviour
{
	public bool banner;
	public List<string> calls = new List<string> ();

	void record (string call)
	{
		calls.Add (call);
		Debug.Log ("Platform: " + call);
	}

	public void bannerVisible (bool visible)
	{
		banner = visible;
		record (visible ? "banner shown" : "banner hidden");
	}

	public void displayInterstitial (bool value) { record ("interstitial"); }
	public void submitScore (int stage, int score) { record ("score " + score + " on stage " + stage); }
	public void unlockAchievement (int index) { record ("achievement " + index); }
}
