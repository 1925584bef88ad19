// Stand-in for a third-party touch-input asset: every call is passed on to Unity's Input.
using UnityEngine;

public static class CFInput
{
	public static bool GetButtonDown (string buttonName) { return Input.GetButtonDown (buttonName); }
	public static bool GetButton (string buttonName) { return Input.GetButton (buttonName); }
	public static float GetAxis (string axisName) { return Input.GetAxis (axisName); }
}
