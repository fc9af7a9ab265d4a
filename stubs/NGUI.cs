// Stand-in for the NGUI widgets the scripts use (not NGUI): a label's text, a slider's value, a
// button's colour, a sprite, and a scale tween that calls a method on its object when it ends.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISlider : MonoBehaviour
{
	public float value = 1;
}

public class UIButton : MonoBehaviour
{
	public Color defaultColor = Color.white;
}

public class UI2DSprite : MonoBehaviour
{
}

// Plays once when it starts, as NGUI tweens do, and again on each Play.
public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	public float duration = 1;
	public string callWhenFinished;
	float _factor, _direction = 1;
	bool _playing = true;

	public void ResetToBeginning ()
	{
		_factor = 0;
		transform.localScale = from;
	}

	public void Play (bool forward)
	{
		_direction = forward ? 1 : -1;
		_playing = true;
	}

	void Update ()
	{
		if (!_playing) {
			return;
		}
		_factor = Mathf.Clamp01 (_factor + _direction * Time.deltaTime / duration);
		transform.localScale = Vector3.Lerp (from, to, _factor);
		if (_factor == (_direction > 0 ? 1 : 0)) {
			_playing = false;
			if (callWhenFinished != null) {
				gameObject.SendMessage (callWhenFinished);
			}
		}
	}
}

public static class NGUITools
{
	// Both ends included.
	public static int RandomRange (int min, int max) { return Random.Range (min, max + 1); }
}
