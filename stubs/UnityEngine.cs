// Stand-in for the Unity engine's object model: objects, game objects, components, scripts and
// transforms. Plain: written from what the game's scripts call; StandIn runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string name_;
		internal bool destroyed;

		public string name {
			get { return this is Component ? ((Component)this).gameObject.name : name_; }
			set { name_ = value; }
		}

		internal virtual bool Dead { get { return destroyed; } }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.Dead, bNull = (object)b == null || b.Dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }
		/// <summary>
		/// This stub gives the name alone, while Unity's ToString adds the type, as in "Player
		/// (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString () { return name; }

		public static GameObject Instantiate (GameObject original)
		{
			return StandIn.Clone (original);
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = StandIn.Clone (original);
			clone.transform.localPosition = position;
			clone.transform.localRotation = rotation;
			return clone;
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			if (obj != null) StandIn.destroys.Add (new KeyValuePair<float, Object> (Time.time + t, obj));
		}

		public static void DestroyImmediate (Object obj)
		{
			StandIn.Kill (obj);
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return StandIn.Active<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		public string tag = "Untagged";
		public int layer;
		internal bool activeSelf_ = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			// This stub honours only a RectTransform in the list and adds no other types, while
			// Unity's constructor adds a component for each type given.
			transform = components.Contains (typeof (RectTransform)) ? new RectTransform () : new Transform ();
			transform.gameObject = this;
			this.components.Add (transform);
			StandIn.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelf_; } }
		public bool activeInHierarchy { get { return activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive (value); } }

		/// <summary>
		/// This stub only sets the flag and sends no OnEnable or OnDisable, while Unity sends them
		/// when the object turns active or inactive.
		/// </summary>
		public void SetActive (bool value) { activeSelf_ = value; }

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			// What Unity's serializer does for inspector fields: lists and arrays start empty, strings "".
			foreach (FieldInfo f in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				if (f.GetValue (c) != null) continue;
				if (f.FieldType == typeof (string)) f.SetValue (c, "");
				else if (f.FieldType.IsArray) f.SetValue (c, Array.CreateInstance (f.FieldType.GetElementType (), 0));
				else if (typeof (IList).IsAssignableFrom (f.FieldType)) f.SetValue (c, Activator.CreateInstance (f.FieldType));
			}
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		public void SendMessage (string methodName, object value = null)
		{
			if (!components.OfType<MonoBehaviour> ().Select (s => StandIn.Call (s, methodName, value)).ToList ().Contains (true))
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name)
		{
			// This stub matches the name alone, so a path like "Canvas/Menu" finds nothing, while
			// Unity's Find also follows such hierarchy paths.
			return StandIn.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// In this stub a tag that no object has gives an empty array, while Unity throws for a
			// tag not defined in its tag list.
			return StandIn.objects.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal override bool Dead { get { return destroyed || gameObject.destroyed; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		internal Component Copy () { return (Component)MemberwiseClone (); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			StandIn.invokes.Add (new KeyValuePair<float, KeyValuePair<MonoBehaviour, string>> (Time.time + time, new KeyValuePair<MonoBehaviour, string> (this, methodName)));
		}

		public void CancelInvoke (string methodName)
		{
			StandIn.invokes.RemoveAll (i => i.Value.Key == this && i.Value.Value == methodName);
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform parent_;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parent_; }
			set {
				// Keeps the world pose, as Unity does.
				Vector3 p = position;
				Quaternion r = rotation;
				if (parent_ != null) parent_.children.Remove (this);
				parent_ = value;
				if (value != null) value.children.Add (this);
				// Only position and rotation are kept here; localScale stays as it was, while
				// Unity also changes it to keep the world scale.
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parent_ == null ? localPosition : parent_.TransformPoint (localPosition); }
			set { localPosition = parent_ == null ? value : parent_.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parent_ == null ? localRotation : parent_.rotation * localRotation; }
			set { localRotation = parent_ == null ? value : Quaternion.Inverse (parent_.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }

		public Vector3 TransformPoint (Vector3 point)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale (localScale, point);
			return parent_ == null ? p : parent_.TransformPoint (p);
		}

		public Vector3 InverseTransformPoint (Vector3 point)
		{
			Vector3 p = Quaternion.Inverse (localRotation) * ((parent_ == null ? point : parent_.InverseTransformPoint (point)) - localPosition);
			return new Vector3 (p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public void LookAt (Transform target)
		{
			rotation = Quaternion.LookRotation (target.position - position);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis (angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	/// <summary>
	/// Stand-in only: what the Unity player does around the scripts. The host builds scenes,
	/// feeds input and runs frames through it.
	/// </summary>
	public static class StandIn
	{
		public const float step = 0.1f;
		public static float time;
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>> ();
		internal static List<KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>> invokes = new List<KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>> ();
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>> ();

		public static HashSet<string> held = new HashSet<string> ();
		public static HashSet<string> pressed = new HashSet<string> ();
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static Vector3 mouse;
		public static System.Random random = new System.Random ();

		/// <summary>Builds the named scene; set by the host.</summary>
		public static Action<string> sceneBuilder;
		public static string sceneToLoad;
		public static bool quit;

		/// <summary>Takes an object out of the scene: it stays only as an original to Instantiate.</summary>
		public static GameObject Prefab (GameObject go)
		{
			objects.Remove (go);
			foreach (Transform child in go.transform) Prefab (child.gameObject);
			return go;
		}

		public static void LoadScene (string name)
		{
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear ();
			destroys.Clear ();
			invokes.Clear ();
			touching.Clear ();
			sceneToLoad = null;
			sceneBuilder (name);
		}

		public static void Frame ()
		{
			List<MonoBehaviour> scripts = Scripts ();
			foreach (MonoBehaviour s in scripts)
				if (!s.started && Running (s)) {
					s.started = true;
					// This stub sends only Start and Update each frame, while Unity also sends
					// Awake, OnEnable, FixedUpdate and LateUpdate to scripts.
					Call (s, "Start", null);
				}
			foreach (MonoBehaviour s in scripts)
				if (s.started && Running (s)) Call (s, "Update", null);
			foreach (var invoke in invokes.Where (i => i.Key <= time).ToList ()) {
				invokes.Remove (invoke);
				if (invoke.Value.Key != null) Call (invoke.Value.Key, invoke.Value.Value, null);
			}
			Triggers ();
			foreach (var destroy in destroys.Where (d => d.Key <= time).ToList ()) {
				destroys.Remove (destroy);
				Kill (destroy.Value);
			}
			pressed.Clear ();
			axes.Clear ();
			time += step * Time.timeScale;
			if (sceneToLoad != null) LoadScene (sceneToLoad);
		}

		/// <summary>The components of type T on the scene's active objects.</summary>
		internal static IEnumerable<T> Active<T> ()
		{
			return objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ();
		}

		static List<MonoBehaviour> Scripts ()
		{
			return objects.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
		}

		static bool Running (MonoBehaviour s)
		{
			return s != null && s.gameObject.activeInHierarchy;
		}

		/// <summary>Calls a script's method by name, as Unity's messages do; false when it has none.</summary>
		public static bool Call (MonoBehaviour script, string methodName, object value)
		{
			for (Type t = script.GetType (); t != typeof (MonoBehaviour); t = t.BaseType) {
				MethodInfo m = t.GetMethods (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.FirstOrDefault (x => x.Name == methodName && x.GetParameters ().Length == (value == null ? 0 : 1));
				if (m == null) continue;
				try {
					m.Invoke (script, value == null ? null : new[] { value });
				} catch (TargetInvocationException e) {
					// As in Unity, the exception is printed and the frame goes on.
					Console.WriteLine (e.InnerException.GetType ().Name + ": " + e.InnerException.Message + " (" + script.GetType ().Name + "." + methodName + ")");
				}
				return true;
			}
			return false;
		}

		static void Triggers ()
		{
			List<Collider> colliders = Active<Collider> ().ToList ();
			var now = new HashSet<KeyValuePair<Collider, Collider>> ();
			// Here a pair counts whenever either box is a trigger, with no Rigidbody needed, and
			// no OnTriggerStay is sent while they overlap. Unity needs a Rigidbody on one side and
			// sends OnTriggerStay each frame.
			for (int a = 0; a < colliders.Count; a++)
				for (int b = a + 1; b < colliders.Count; b++)
					if ((colliders[a].isTrigger || colliders[b].isTrigger) && colliders[a].gameObject != colliders[b].gameObject && colliders[a].bounds.Intersects (colliders[b].bounds))
						now.Add (new KeyValuePair<Collider, Collider> (colliders[a], colliders[b]));
			foreach (var pair in now.Where (p => !touching.Contains (p))) Touch (pair, "OnTriggerEnter");
			foreach (var pair in touching.Where (p => !now.Contains (p) && p.Key != null && p.Value != null)) Touch (pair, "OnTriggerExit");
			touching = now;
		}

		static void Touch (KeyValuePair<Collider, Collider> pair, string message)
		{
			foreach (MonoBehaviour s in pair.Key.gameObject.components.OfType<MonoBehaviour> ().ToList ()) Call (s, message, pair.Value);
			foreach (MonoBehaviour s in pair.Value.gameObject.components.OfType<MonoBehaviour> ().ToList ()) Call (s, message, pair.Key);
		}

		internal static void Kill (Object obj)
		{
			// Destroying an object that is already gone does nothing, as in Unity.
			if (obj == null) return;
			// This stub sends no OnDisable or OnDestroy to the scripts of a killed object or
			// component, while Unity sends both.
			GameObject go = obj as GameObject;
			if (go == null) {
				obj.destroyed = true;
				((Component)obj).gameObject.components.Remove ((Component)obj);
				return;
			}
			foreach (Transform child in go.transform) Kill (child.gameObject);
			go.transform.parent = null;
			go.destroyed = true;
			objects.Remove (go);
		}

		internal static GameObject Clone (GameObject original)
		{
			var map = new Dictionary<Object, Object> ();
			GameObject clone = CloneTree (original, map);
			clone.name = original.name + "(Clone)";
			// References inside the copied hierarchy point at the copies, as in Unity.
			foreach (Component c in map.Values.OfType<Component> ())
				foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
					if (f.DeclaringType != typeof (Component) && f.DeclaringType != typeof (Object) && f.DeclaringType != typeof (Transform))
						f.SetValue (c, Remap (f.GetValue (c), map));
			return clone;
		}

		static GameObject CloneTree (GameObject original, Dictionary<Object, Object> map)
		{
			var go = new GameObject (original.name, original.transform is RectTransform ? new[] { typeof (RectTransform) } : new Type[0]);
			map[original] = go;
			go.tag = original.tag;
			go.layer = original.layer;
			go.activeSelf_ = original.activeSelf_;
			Transform t = go.transform;
			t.localPosition = original.transform.localPosition;
			t.localRotation = original.transform.localRotation;
			t.localScale = original.transform.localScale;
			map[original.transform] = t;
			foreach (Component c in original.components.Skip (1)) {
				// MemberwiseClone copies every field, private ones too, and serializable class
				// objects held in fields or list elements stay shared between original and copy.
				// Unity's Instantiate copies only serialized fields and gives the copy its own
				// such objects.
				Component copy = c.Copy ();
				copy.gameObject = go;
				if (copy is MonoBehaviour) ((MonoBehaviour)copy).started = false;
				go.components.Add (copy);
				map[c] = copy;
			}
			foreach (Transform child in original.transform) {
				GameObject childCopy = CloneTree (child.gameObject, map);
				childCopy.transform.parent_ = t;
				t.children.Add (childCopy.transform);
			}
			return go;
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if ((object)o != null && map.ContainsKey (o)) return map[o];
			IList list = value as IList;
			if (list == null) return value;
			IList copy = value is Array ? (IList)((Array)value).Clone () : (IList)Activator.CreateInstance (value.GetType ());
			for (int i = 0; i < list.Count; i++) {
				if (copy.Count > i) copy[i] = Remap (list[i], map);
				else copy.Add (Remap (list[i], map));
			}
			return copy;
		}
	}
}
