/*
 * Drives the game from text. Start makes StandIn build scenes through Scenes.Build, loads the main
 * menu and runs one frame. Main then reads one command per line from a file or standard input and
 * hands each to Execute until the input ends or StandIn.quit is set. Execute turns commands into
 * StandIn's input state (pressed and held keys, axes, mouse position), runs frames, or sends
 * messages and text to named active objects. Look prints the object tree as text.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the Unity player's part: builds the scenes, runs frames and passes typed input to the
/// scripts, one command a line.
/// </summary>
public static class Host
{
	/// <summary>
	/// Must run before any command. It sets where saves go, routes scene loads to Scenes.Build,
	/// clears quit and resets the time scale so a repeated Start begins fresh, then loads MainMenu
	/// and runs one frame so its objects exist before the first look or send.
	/// </summary>
	public static void Start (string savePath)
	{
		Directory.CreateDirectory (savePath);
		Application.persistentDataPath = savePath;
		StandIn.sceneBuilder = Scenes.Build;
		StandIn.quit = false;
		Time.timeScale = 1f;
		StandIn.LoadScene ("MainMenu");
		StandIn.Frame ();
	}

	public static void Main (string[] args)
	{
		Start ("saves");
		TextReader input = args.Length > 0 ? new StreamReader (args[0]) : Console.In;
		// Commands are echoed only when they come from a file or redirected input, so the output
		// reads as a transcript.
		bool echo = args.Length > 0 || Console.IsInputRedirected;
		string line;
		while (!StandIn.quit && (line = input.ReadLine ()) != null) {
			if (echo) Console.WriteLine ("> " + line);
			Execute (line);
		}
	}

	public static void Execute (string line)
	{
		// Splitting into at most three words keeps rest's inner spaces: "type InputName Ann Lee"
		// gives arg "InputName" and rest "Ann Lee". Blank lines and lines starting with # do
		// nothing.
		string[] w = line.Trim ().Split (new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith ("#")) return;
		string arg = w.Length > 1 ? w[1] : null, rest = w.Length > 2 ? w[2] : null;
		switch (w[0]) {
		case "frames":
			// Runs up to the given count of frames and stops early once a frame sets quit. A
			// missing or non-numeric count makes int.Parse throw.
			for (int i = int.Parse (arg); i > 0 && !StandIn.quit; i--) StandIn.Frame ();
			break;
		case "press": StandIn.pressed.Add (arg); break;
		case "hold": StandIn.held.Add (arg); break;
		case "release": StandIn.held.Remove (arg); break;
		case "axis":
			// Axis names have spaces ("Mouse ScrollWheel"): the value is the last word.
			string[] a = line.Trim ().Split (' ');
			// For "axis Mouse ScrollWheel 0.5" the words are axis, Mouse, ScrollWheel and 0.5;
			// joining the two middle words gives the key "Mouse ScrollWheel", and the value is
			// 0.5.
			StandIn.axes[string.Join (" ", a, 1, a.Length - 2)] = float.Parse (a[a.Length - 1]);
			break;
		case "mouse": StandIn.mouse = new Vector3 (float.Parse (arg), float.Parse (rest), 0f); break;
		case "send":
		case "type":
			GameObject go = GameObject.Find (arg);
			if (go == null) Console.WriteLine ("no active object " + arg);
			else if (w[0] == "type") go.GetComponent<Text> ().text = rest ?? "";
			else {
				string[] m = (rest ?? "").Split (' ');
				int number;
				// The second word of rest is the message argument: an int when it parses, a string
				// otherwise, and null when absent. So "send Menu LoadGame 2" calls LoadGame with
				// 2, and words past the second are ignored.
				go.SendMessage (m[0], m.Length < 2 ? null : int.TryParse (m[1], out number) ? (object)number : m[1]);
			}
			break;
		case "look":
			// With no name, every root object is printed. With a name, each active object of that
			// name is printed along with its scripts' fields. ToList collects the matches before
			// printing starts.
			foreach (GameObject root in StandIn.objects.Where (g => arg == null ? g.transform.parent == null : g.name == arg && g.activeInHierarchy).ToList ())
				Look (root, "", arg != null);
			break;
		default:
			Console.WriteLine ("unknown command " + w[0]);
			break;
		}
	}

	/// <summary>The screen in words: active objects, texts, sprites and positions in the world.</summary>
	static void Look (GameObject go, string indent, bool fields)
	{
		// An inactive object is skipped together with its whole subtree.
		if (!go.activeSelf) return;
		Text text = go.GetComponent<Text> ();
		Image image = go.GetComponent<Image> ();
		// UI objects carry a RectTransform, so no world position or yaw is printed for them.
		bool ui = go.transform is RectTransform;
		Console.WriteLine (indent + go.name + (text != null ? " \"" + text.text + "\"" : "") + (image != null ? " [" + image.sprite + "]" : "")
			+ (ui ? "" : " at " + go.transform.position + " yaw " + go.transform.eulerAngles.y.ToString ("F0")));
		// Looked at by name, the object's scripts also show their plain public fields.
		foreach (MonoBehaviour script in fields ? go.GetComponents<MonoBehaviour> () : new MonoBehaviour[0])
			Console.WriteLine (indent + "  " + script.GetType ().Name + ":" + string.Concat (script.GetType ().GetFields ()
				.Where (f => f.DeclaringType.Assembly != typeof (GameObject).Assembly && (f.FieldType.IsPrimitive || f.FieldType == typeof (string) || typeof (IList).IsAssignableFrom (f.FieldType)))
				.Select (f => " " + f.Name + "=" + (f.GetValue (script) is IList ? "[" + string.Join (",", ((IList)f.GetValue (script)).Cast<object> ()) + "]" : f.GetValue (script)))));
		// Children print one level deeper and never show fields.
		foreach (Transform child in go.transform) Look (child.gameObject, indent + "  ", false);
	}
}
