/*
 * Holds references to the play screen's cameras, labels, joystick, life bar and gun buttons;
 * Player finds this object by name and drives them.
 */
using UnityEngine;

public class PlayUIController : MonoBehaviour
{
		/// <summary>
		/// Main Camera
		/// </summary>
		public Camera _cameraMain;
		/// <summary>
		/// 显示FPS，Camera
		/// </summary>
		public UILabel _labelFPS;
		public UILabel _labelCombo;
		public UILabel[] _labelBullets;
		public JoyStickDragNGUI _joyStickDragNGUI;
		public UISlider _progressLife;
		public UIButton[] _buttonGuns;
		public GameObject _labelBulletShortage;
}
