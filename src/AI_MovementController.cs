using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
	/// <summary>
	/// Moves the enemy forward every frame, at the run speed or at the walk speed while walking.
	/// </summary>
	public class AI_MovementController : MonoBehaviour {

		public float m_WalkSpeed;
		public float m_RunSpeed;
		public bool m_IsWalking;

		// Update is called once per frame
		void Update () {
			transform.position += transform.forward * (m_IsWalking ? m_WalkSpeed : m_RunSpeed) * Time.deltaTime;
		}
	}
}
