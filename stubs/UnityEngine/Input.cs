// Stand-in for the Unity engine: input fed by the host, and OnGUI buttons the host presses.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Input comes only from the host's Press and Set calls. Key and button presses last until
	/// EndFrame. KeyCode has only a few of Unity's keys.
	/// </summary>
	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, A = 97, D = 100, H = 104, S = 115, W = 119, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();
		static readonly HashSet<string> buttonsDown = new HashSet<string> ();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		static readonly List<Touch> touches = new List<Touch> ();

		/// <summary>The host presses a key for one frame.</summary>
		public static void PressKey (KeyCode key) { down.Add (key); }
		public static void PressButton (string name) { buttonsDown.Add (name); }
		public static void SetAxis (string name, float value) { axes[name] = value; }
		public static void SetTouches (IEnumerable<Touch> current) { touches.Clear (); touches.AddRange (current); }

		internal static void EndFrame ()
		{
			down.Clear ();
			buttonsDown.Clear ();
		}
		internal static void Reset () { down.Clear (); buttonsDown.Clear (); axes.Clear (); touches.Clear (); }

		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
		/// <summary>
		/// An unknown key, button or axis name gives false or 0 here. Unity throws an
		/// ArgumentException instead.
		/// </summary>
		public static bool GetKeyDown (string name) { KeyCode key; return Enum.TryParse (name, true, out key) && down.Contains (key); }
		public static bool GetButtonDown (string name) { return buttonsDown.Contains (name); }
		public static float GetAxis (string name) { float v; return axes.TryGetValue (name, out v) ? v : 0f; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches[index]; }
	}

	/// <summary>Immediate-mode GUI: nothing is drawn; a button is true in the frame the host presses its label.</summary>
	public static class GUI
	{
		internal static string pressed;
		public static void Press (string label) { pressed = label; }
		public static bool Button (Rect position, string text) { return text == pressed; }
	}
}
