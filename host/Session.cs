/*
 * Runs the game from text commands and reports on it through a text writer. Start resets static
 * state, the engine and localization, registers the scenes and loads the first one. Execute turns
 * each command line into input, a message to an object or a scene load, and then usually steps
 * frames through Frames. Show prints the active object tree as indented text. Ended is set by the
 * quit command or by the engine's quit request, and it stops every frame loop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>One run of the game: the scene table, the first scene, and the host's commands.</summary>
public class Session
{
	/// <summary>
	/// Every command echo, error and report is written here.
	/// </summary>
	readonly TextWriter output;

	public Session (TextWriter output) { this.output = output; }

	/// <summary>
	/// Nothing in this class sets it back to false, so after quit no command can advance frames
	/// again.
	/// </summary>
	public bool Ended { get; private set; }

	/// <summary>Fills the scene table and loads the game's first scene, as the engine does at launch.</summary>
	public void Start ()
	{
		// This runs first so that the restored first-launch values do not overwrite static fields
		// that the later resets and registration set.
		ResetStatics ();
		Engine.Reset ();
		Localization.Reset ();
		Scenes.Register ();
		Engine.LoadNow (SceneManager.preSplashScreen);
	}

	/// <summary>A launch starts as a new process does: the scripts' and the stand-ins' static fields go back to the values
	/// they had before the first launch, so a second session in one process (the tests) starts clean.</summary>
	static void ResetStatics ()
	{
		// On the first call only, the static fields are captured. The class constructor is forced
		// to run beforehand, so each captured value is the field's initialized value and not its
		// default.
		if (firstValues == null) {
			firstValues = new List<KeyValuePair<FieldInfo, object>> ();
			foreach (Type type in typeof (SceneManager).Assembly.GetTypes ().Concat (typeof (SoundManager).Assembly.GetTypes ())) {
				// Static fields of open generic types cannot be read without type arguments, so
				// those types are skipped.
				if (type.ContainsGenericParameters || type.Namespace == "UnityEngine") continue;
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor (type.TypeHandle);
				// DeclaredOnly records each field once, under its declaring type. Constants and
				// readonly fields are never written back, so they are not captured.
				foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!field.IsLiteral && !field.IsInitOnly) firstValues.Add (new KeyValuePair<FieldInfo, object> (field, field.GetValue (null)));
			}
		}
		// Each call writes the captured values back. A reference is restored as the same object,
		// so a collection that was changed after the first launch keeps its changes.
		foreach (KeyValuePair<FieldInfo, object> kv in firstValues) kv.Key.SetValue (null, kv.Value);
	}
	static List<KeyValuePair<FieldInfo, object>> firstValues;

	public void Frames (int count)
	{
		// The quit request is checked after each frame. With Frames(10) and a quit requested on
		// the third frame, only three frames run.
		for (int i = 0; i < count && !Ended; i++) {
			Engine.Frame ();
			if (Engine.QuitRequested) Ended = true;
		}
	}

	/// <summary>Runs one command; see the README for the list.</summary>
	public void Execute (string line)
	{
		// Blank lines and lines that start with # return here without being echoed.
		string[] words = line.Trim ().Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith ("#")) return;
		output.WriteLine ("> " + line.Trim ());
		// Everything after the command word, with its inner spaces kept, so object paths may
		// contain spaces, for example "press UI Root/Play".
		string rest = line.Trim ().Substring (words[0].Length).Trim ();
		switch (words[0]) {
		case "frames": Frames (int.Parse (words[1])); break;
		case "wait":
			// Steps one frame at a time until the given number of real seconds has passed or the
			// session has ended.
			float until = Time.realtimeSinceStartup + Number (words[1]);
			while (Time.realtimeSinceStartup < until && !Ended) Frames (1);
			break;
		case "press":
			GameObject button = GameObject.Find (rest);
			Collider area = button == null ? null : button.GetComponent<Collider> ();
			// Only an object found with a disabled collider is refused. A missing object reaches
			// Send, which reports it. OnClick is sent without the public check.
			if (area != null && !area.enabled) output.WriteLine ("not pressable now: " + rest);
			else Send (rest, "OnClick", null, false);
			break;
		// The words from the fourth onward are joined and parsed as one argument.
		case "send": Send (words[1], words[2], words.Length > 3 ? Argument (string.Join (" ", words.Skip (3))) : null, true); break;
		case "gui": GUI.Press (rest); Frames (1); break;
		case "key":
			KeyCode key;
			// A key name is matched to KeyCode ignoring case. Any other word is pressed as a named
			// button.
			if (Enum.TryParse (words[1], true, out key)) Input.PressKey (key); else Input.PressButton (words[1]);
			Frames (1);
			break;
		case "axis": Input.SetAxis (words[1], Number (words[2])); break;
		// The start and end points are the same and there is one step, so this gives a Began
		// frame, a Moved frame and an Ended frame.
		case "touch": Touches (new Vector2 (Number (words[1]), Number (words[2])), new Vector2 (Number (words[1]), Number (words[2])), 1); break;
		case "swipe": Touches (new Vector2 (Number (words[1]), Number (words[2])), new Vector2 (Number (words[3]), Number (words[4])), 6); break;
		case "load":
			// Scenes the engine knows load at once. Any other name goes through
			// Application.LoadLevel.
			if (Engine.HasScene (rest)) Engine.LoadNow (rest); else Application.LoadLevel (rest);
			Frames (1);
			break;
		case "add": Add (words[1], words.Length > 2 ? string.Join (" ", words.Skip (2)) : null); break;
		case "show": Show (rest); break;
		case "prefs":
			// Ordinal sorting keeps the listing in the same order on every run.
			foreach (KeyValuePair<string, string> kv in PlayerPrefs.All ().OrderBy (kv => kv.Key, StringComparer.Ordinal)) output.WriteLine (kv.Key + " = " + kv.Value);
			break;
		case "quit": Ended = true; break;
		default: output.WriteLine ("unknown command: " + words[0]); break;
		}
	}

	/// <summary>
	/// Up to two decimals in invariant culture, for example (1.5, 0, 2.33).
	/// </summary>
	static string Vector (Vector3 v) { return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z); }
	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }
	static object Argument (string s)
	{
		int i; float f;
		// Int is tried first, so "3" gives int 3, "2.5" gives float 2.5, "1e3" gives 1000f, and
		// anything else stays a string.
		if (int.TryParse (s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
		if (float.TryParse (s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
		return s;
	}

	/// <summary>Drops a script into the scene: onto the object at path, or with the set-up the scene table
	/// has for it (Developer/TYPE), or on a new object of its name.</summary>
	void Add (string name, string path)
	{
		Type type = Engine.FindType (name);
		if (type == null || !typeof (Component).IsAssignableFrom (type)) { output.WriteLine ("no such script: " + name); return; }
		// The set-up object is loaded every time but is used only when no path is given.
		GameObject setUp = Resources.Load ("Developer/" + type.Name) as GameObject;
		if (path != null) {
			GameObject target = GameObject.Find (path);
			if (target == null) { output.WriteLine ("nothing active at " + path); return; }
			target.AddComponent (type);
		} else if (setUp != null) ((GameObject)UnityEngine.Object.Instantiate (setUp)).name = setUp.name;
		else new GameObject (type.Name).AddComponent (type);
		Frames (1);
	}

	/// <summary>Sends a message to the object at path; a player's input (publicOnly) reaches public methods only.</summary>
	void Send (string path, string method, object argument, bool publicOnly)
	{
		GameObject go = GameObject.Find (path);
		if (go == null) { output.WriteLine ("nothing active at " + path); return; }
		// GetMethods without DeclaredOnly includes inherited public methods. Only the name is
		// compared, not the parameters.
		if (publicOnly && !go.GetComponents<Component> ().Any (c => c.GetType ().GetMethods (BindingFlags.Public | BindingFlags.Instance).Any (m => m.Name == method))) {
			output.WriteLine ("no public method " + method + " at " + path);
			return;
		}
		go.SendMessage (method, argument, SendMessageOptions.DontRequireReceiver);
		Frames (1);
	}

	/// <summary>A finger down at one point, moved to another over a few frames, then lifted.</summary>
	void Touches (Vector2 from, Vector2 to, int steps)
	{
		Vector2 last = from;
		// There are steps + 1 frames of contact. With 6 steps the positions are at 0, 1/6 … 1 of
		// the way, and the first delta is zero.
		for (int i = 0; i <= steps; i++) {
			Vector2 p = Vector2.Lerp (from, to, (float)i / steps);
			Input.SetTouches (new[] { new Touch { fingerId = 0, position = p, deltaPosition = p - last, phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved } });
			last = p;
			Frames (1);
		}
		// The finger lifts at the end point for one frame. The touches are then cleared without a
		// frame, so the next command's frames see no touch.
		Input.SetTouches (new[] { new Touch { fingerId = 0, position = to, phase = TouchPhase.Ended } });
		Frames (1);
		Input.SetTouches (new Touch[0]);
	}

	/// <summary>The screen as text: the active objects, their labels' texts and their sprites.</summary>
	void Show (string path)
	{
		output.WriteLine ("scene " + Application.loadedLevelName);
		if (path.Length > 0) {
			GameObject go = GameObject.Find (path);
			if (go == null) output.WriteLine ("nothing active at " + path); else Show (go.transform, 1);
			return;
		}
		// Inactive root objects are not shown, and neither are their children.
		foreach (GameObject root in Engine.Roots ()) if (root.activeSelf) Show (root.transform, 1);
	}
	void Show (Transform t, int depth)
	{
		string line = new string (' ', depth * 2) + t.name;
		foreach (Component c in t.gameObject.GetComponents<Component> ()) {
			// Disabled behaviours add nothing. Because of the else-if chain, each component adds
			// at most one tag, and the first matching type wins.
			if (c is Behaviour b && !b.enabled) continue;
			if (c is UILabel label) line += " \"" + label.text + "\"";
			else if (c is UISprite sprite && sprite.alpha > 0f) line += " [sprite " + sprite.spriteName + (sprite.fillAmount < 1f ? " " + sprite.fillAmount.ToString ("0.##", CultureInfo.InvariantCulture) : "") + "]";
			else if (c is UIToggle toggle) line += " [" + (toggle.value ? "x" : " ") + "]";
			else if (c is UISlider slider) line += " [slider " + slider.value.ToString ("0.##", CultureInfo.InvariantCulture) + "]";
			else if (c is UIButtonMessage || c is ClickAction) line += " [button]";
			else if (c is Rigidbody body) line += " at " + Vector (body.position);
			else if (c is Animation animation) foreach (AnimationState state in animation) { if (animation.IsPlaying (state.name)) line += " [anim " + state.name + "]"; }
			else if (c is Renderer shape) { Material[] m = shape.materials; line += !shape.enabled ? " [hidden]" : m.Length > 0 && m[0] != null && m[0].name != "" ? " [material " + m[0].name + "]" : ""; }
			else if (c is SimpleRotate turning && turning.enabled) line += " [turning, at " + t.eulerAngles.y.ToString ("0", CultureInfo.InvariantCulture) + "]";
			else if (c is UITexture picture && picture.mainTexture != null) line += " [picture]";
			else if (c is NPC_AI npc && npc.enabled) line += " [" + npc.state + (npc.raycastData.RaycastsEnabled ? ", looks ahead" : "") + "]";
			else if (c is ParticleSystem particles && particles.isPlaying) line += " [particles]";
			else if (c is Camera) line += " at " + Vector (c.transform.position) + " facing " + c.transform.eulerAngles.y.ToString ("0", CultureInfo.InvariantCulture);
			else if (c is AudioSource source && source.isPlaying) line += " [plays " + source.clip.name + " vol " + source.volume.ToString ("0.##", CultureInfo.InvariantCulture) + (source.mute ? " muted" : "") + "]";
		}
		output.WriteLine (line);
		// An inactive child hides its whole subtree. Each level is indented two spaces further.
		foreach (Transform child in t) if (child.gameObject.activeSelf) Show (child, depth + 1);
	}
}
