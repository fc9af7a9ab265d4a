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

		private void OnPress (bool pressed)
		{
				_isTouchState = pressed;
		}

		private void OnDrag (Vector2 delta)
		{
				if (_isLock) {
						return;
				}
				// Degrees per dragged pixel.
				float speed = _isDetailed ? 0.05f : 0.2f;
				_trTargetX.Rotate (new Vector3 (0, delta.x * speed, 0));
				_trTargetY.Rotate (new Vector3 (-delta.y * speed, 0, 0));
		}
}
