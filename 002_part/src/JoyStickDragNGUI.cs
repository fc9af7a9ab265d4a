using UnityEngine;

/// <summary>
/// Aiming area: a horizontal drag turns _trTargetX about Y, a vertical drag turns _trTargetY about X.
/// </summary>
public class JoyStickDragNGUI : MonoBehaviour
{
		public Transform _trTargetX;
		public Transform _trTargetY;
		/// <summary>
		/// Drags do nothing while locked.
		/// </summary>
		public bool _isLock;
		/// <summary>
		/// Finer, slower turning.
		/// </summary>
		public bool _isDetailed;
		/// <summary>
		/// True while a touch holds the area.
		/// </summary>
		public bool _isTouchState;
		/// <summary>
		/// Degrees per dragged pixel; a quarter of it when detailed.
		/// </summary>
		public float _speed = 0.2f;

		private void OnPress (bool pressed)
		{
				_isTouchState = pressed;
		}

		private void OnDrag (Vector2 delta)
		{
				if (_isLock) {
						return;
				}
				float speed = _isDetailed ? _speed / 4 : _speed;
				_trTargetX.Rotate (new Vector3 (0, delta.x * speed, 0));
				_trTargetY.Rotate (new Vector3 (-delta.y * speed, 0, 0));
		}
}
