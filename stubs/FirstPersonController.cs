// Stand-in for Unity's standard-asset first-person controller: the mouse turns the player by the
// look sensitivity, and the movement axes walk it. No physics, no camera bob.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
	public class MouseLook
	{
		public float XSensitivity = 2f;
		public float YSensitivity = 2f;
	}

	public class FirstPersonController : MonoBehaviour
	{
		public MouseLook m_MouseLook = new MouseLook ();
		public float m_WalkSpeed = 5f;

		void Update ()
		{
			transform.rotation = Quaternion.Euler (0f, transform.eulerAngles.y + Input.GetAxis ("Mouse X") * m_MouseLook.XSensitivity, 0f);
			transform.position = transform.position + transform.TransformDirection (new Vector3 (Input.GetAxis ("Horizontal"), 0f, Input.GetAxis ("Vertical"))) * m_WalkSpeed * Time.deltaTime;
		}
	}
}
