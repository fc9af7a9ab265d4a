// Stand-in for iTween (not the package): MoveTo and RotateTo at a set speed, linear, then the
// oncomplete message.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	Hashtable _args;
	bool _rotate, _local;
	Vector3 _now, _target;

	public static void MoveTo (GameObject target, Hashtable args) { start (target, args, false); }
	public static void RotateTo (GameObject target, Hashtable args) { start (target, args, true); }

	static void start (GameObject target, Hashtable args, bool rotate)
	{
		iTween tween = target.AddComponent<iTween> ();
		Transform t = target.transform;
		tween._args = args;
		tween._rotate = rotate;
		tween._local = args.ContainsKey ("islocal") && (bool)args ["islocal"];
		tween._now = rotate ? (tween._local ? t.localRotation : t.rotation).eulerAngles : (tween._local ? t.localPosition : t.position);
		Vector3 to = new Vector3 (value (args, "x", tween._now.x), value (args, "y", tween._now.y), value (args, "z", tween._now.z));
		// A turn takes the short way round.
		tween._target = rotate ? new Vector3 (Mathf.LerpAngle (tween._now.x, to.x, 1), Mathf.LerpAngle (tween._now.y, to.y, 1), Mathf.LerpAngle (tween._now.z, to.z, 1)) : to;
	}

	static float value (Hashtable args, string key, float current) { return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : current; }

	void Update ()
	{
		Vector3 left = _target - _now;
		// With no speed key the step is 0 and the tween never ends, while iTween falls back to a
		// default time.
		float step = Convert.ToSingle (_args ["speed"]) * Time.deltaTime;
		bool done = left.magnitude <= step;
		_now = done ? _target : _now + left.normalized * step;
		Transform t = transform;
		if (_rotate && _local) {
			t.localRotation = Quaternion.Euler (_now);
		} else if (_rotate) {
			t.rotation = Quaternion.Euler (_now);
		} else if (_local) {
			t.localPosition = _now;
		} else {
			t.position = _now;
		}
		if (done) {
			Destroy (this);
			if (_args.ContainsKey ("oncomplete")) {
				GameObject to = _args.ContainsKey ("oncompletetarget") ? (GameObject)_args ["oncompletetarget"] : gameObject;
				to.SendMessage ((string)_args ["oncomplete"]);
			}
		}
	}
}
