// Stand-in for the Unity engine's services: time, input, cursor, screen, box physics, animation,
// audio, cameras, canvases, logging, scene loading and JSON. No renderer, no real physics, no sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// This stub uses a fixed 0.1-second step scaled by timeScale, where Unity gives the
		/// measured frame time. At timeScale 0.5 each frame lasts 0.05 seconds.
		/// </summary>
		public static float deltaTime { get { return StandIn.step * timeScale; } }
		public static float time { get { return StandIn.time; } }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return StandIn.mouse; } }
		public static bool GetButton (string buttonName) { return StandIn.held.Contains (buttonName) || StandIn.pressed.Contains (buttonName); }
		public static bool GetButtonDown (string buttonName) { return StandIn.pressed.Contains (buttonName); }

		public static float GetAxis (string axisName)
		{
			float value;
			return StandIn.axes.TryGetValue (axisName, out value) ? value : 0f;
		}
	}

	public enum CursorLockMode { None, Locked, Confined }

	public static class Cursor
	{
		public static CursorLockMode lockState;
		public static bool visible = true;
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int (LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask (int value) { return new LayerMask { value = value }; }
	}

	/// <summary>An axis-aligned box around its object, turned with nothing.</summary>
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		public Bounds bounds { get { return new Bounds (transform.TransformPoint (center), Vector3.Scale (size, transform.localScale)); } }
	}

	public class Collider2D : Component
	{
		public Bounds bounds;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>Nearest active box of the mask's layers along the ray, leaving out boxes that hold the origin.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (Collider c in StandIn.Active<Collider> ().Where (c => (layerMask & (1 << c.gameObject.layer)) != 0)) {
				Bounds b = c.bounds;
				if (b.Contains (origin)) continue;
				float near = 0f, far = best;
				Vector3 normal = Vector3.zero;
				for (int axis = 0; axis < 3 && near <= far; axis++) {
					float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
					float dir = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
					float lo = axis == 0 ? b.min.x : axis == 1 ? b.min.y : b.min.z;
					float hi = axis == 0 ? b.max.x : axis == 1 ? b.max.y : b.max.z;
					if (Math.Abs (dir) < 1e-6f) {
						if (o < lo || o > hi) far = -1f;
						continue;
					}
					float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
					if (Math.Min (t1, t2) > near) {
						near = Math.Min (t1, t2);
						normal = new Vector3 (axis == 0 ? -Math.Sign (dir) : 0, axis == 1 ? -Math.Sign (dir) : 0, axis == 2 ? -Math.Sign (dir) : 0);
					}
					far = Math.Min (far, Math.Max (t1, t2));
				}
				if (near <= far && near < best) {
					best = near;
					hitInfo = new RaycastHit { collider = c, point = origin + d * near, normal = normal, distance = near };
				}
			}
			return (object)hitInfo.collider != null;
		}
	}

	public class Animator : Component
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) { bools[name] = value; }
	}

	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public class Sprite : Object
	{
		public Sprite (string name) { this.name = name; }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public void Play () { Console.WriteLine ("sound: " + clip); }
	}

	public class Camera : Component
	{
		/// <summary>
		/// This stub gives the first active camera of any tag, where Unity's Camera.main gives only
		/// a camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Object.FindObjectOfType<Camera> (); } }
		/// <summary>
		/// This stub returns the point unchanged, where Unity projects the screen point through the
		/// camera into the world.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
	}

	public class Canvas : Component
	{
		public Camera worldCamera;
	}

	public static class RectTransformUtility
	{
		/// <summary>A screen-space canvas centred on the screen: local is the point less the screen's centre.</summary>
		public static bool ScreenPointToLocalPointInRectangle (RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = new Vector2 (screenPoint.x - Screen.width / 2, screenPoint.y - Screen.height / 2);
			return true;
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Application
	{
		public static string persistentDataPath = "saves";

		public static void LoadLevel (string name)
		{
			Console.WriteLine ("scene: " + name);
			StandIn.sceneToLoad = name;
		}

		public static void Quit ()
		{
			Console.WriteLine ("quit");
			StandIn.quit = true;
		}
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		public static string ToJson (object obj) { return JsonSerializer.Serialize (obj, obj.GetType (), options); }
		public static T FromJson<T> (string json) { return JsonSerializer.Deserialize<T> (json, options); }
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute (float min, float max) { }
	}

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// This stub ignores the type, so AddComponent never adds the required component, which
		/// Unity adds along with the script.
		/// </summary>
		public RequireComponent (Type type) { }
	}
}
