// Stand-in for part of Unity 4's UnityEngine (not the engine): time, input, log, level loading, and
// the camera, renderer, navigation, animation and sound components as state without output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		// A time scale of 0 pauses: no delta, and game time stands still.
		public static float time, deltaTime, timeScale = 1;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static HashSet<KeyCode> _keys = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key) { return _keys.Contains (key); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogWarning (object message) { Console.WriteLine ("Warning: " + message); }
	}

	public static class Application
	{
		// Loads at the end of the frame, through the scene the host registered under that name.
		public static void LoadLevel (string name) { Engine._level = name; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return Engine.components<Camera> ().Find (c => c.tag == "MainCamera"); } }
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		Material _material;

		public Material material {
			get { return _material ?? (_material = new Material ()); }
			set { _material = value; }
		}
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];

		public void SetPosition (int index, Vector3 position) { positions [index] = position; }
	}

	// Moves straight toward its destination on the ground plane; no navigation mesh.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance;
		Vector3 _destination;
		bool _stopped = true;

		public Vector3 destination {
			get { return _destination; }
			set {
				_destination = value;
				_stopped = false;
			}
		}

		public void Stop () { _stopped = true; }

		void Update ()
		{
			Vector3 d = _destination - transform.position;
			d.y = 0;
			float left = d.magnitude - stoppingDistance;
			if (_stopped || left <= 0.001f) {
				return;
			}
			transform.rotation = Quaternion.LookRotation (d);
			transform.position += d.normalized * Math.Min (speed * Time.deltaTime, left);
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		Dictionary<string, float> _values = new Dictionary<string, float> ();

		public void SetFloat (string name, float value) { _values [name] = value; }
		public void SetBool (string name, bool value) { _values [name] = value ? 1 : 0; }
		public bool GetBool (string name) { return GetFloat (name) != 0; }

		public float GetFloat (string name)
		{
			float value;
			_values.TryGetValue (name, out value);
			return value;
		}
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState> ();

		// The clip that plays, or null.
		public string playing { get; private set; }

		public void CrossFade (string animation) { playing = animation; }
		public void Stop () { playing = null; }

		public AnimationState this [string name] {
			get {
				if (!_states.ContainsKey (name)) {
					_states [name] = new AnimationState ();
				}
				return _states [name];
			}
		}
	}

	// A sound that doesn't loop has finished by the next frame.
	public class AudioSource : Behaviour
	{
		public bool loop;
		bool _playing;
		int _frame;

		public bool isPlaying { get { return _playing && (loop || _frame == Engine.frameCount); } }

		public void Play ()
		{
			_playing = true;
			_frame = Engine.frameCount;
		}

		public void Stop () { _playing = false; }
	}
}
