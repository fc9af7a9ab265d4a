// Stand-in for the virtual joystick kit (not the package): a stick and a button, found by the name of
// their object, whose state the host sets from its input.
using UnityEngine;

public class VCAnalogJoystickBase : MonoBehaviour
{
	// -1 to 1.
	public float AxisX, AxisY;

	public static VCAnalogJoystickBase GetInstance (string name)
	{
		GameObject go = GameObject.Find (name);
		return go == null ? null : go.GetComponent<VCAnalogJoystickBase> ();
	}
}

public class VCButtonBase : MonoBehaviour
{
	public bool Pressed;

	public static VCButtonBase GetInstance (string name)
	{
		GameObject go = GameObject.Find (name);
		return go == null ? null : go.GetComponent<VCButtonBase> ();
	}
}
