// Stand-in for the engine's immediate-mode GUI (UnityEngine.GUI): controls take clicks and typed
// text from Host and are recorded in Host.gui; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine {

	public class GUIStyleState {
		public Color textColor = Color.white;
	}

	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState onNormal = new GUIStyleState();
	}

	public class GUISettings {
		public Color cursorColor = Color.white;
	}

	public class GUISkin : Object {
		public GUISettings settings = new GUISettings();
	}

	public static class GUI {
		public static GUISkin skin = new GUISkin();
		internal static int control;

		public static void Label(Rect position, string text) { Label(position, text, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Host.DrawGui("Label", text, position); }

		/// <summary>True on the frame the mouse is released inside the button.</summary>
		public static bool Button(Rect position, string text) { return Button(position, text, null); }
		public static bool Button(Rect position, string text, GUIStyle style) {
			Host.DrawGui("Button", text, position);
			// Only the release point is checked; Unity also requires the press to have begun on
			// the same button.
			return Input.up && position.Contains(Host.GuiMouse);
		}

		public static string TextField(Rect position, string text) { return Field("TextField", position, text, -1); }
		public static string TextField(Rect position, string text, GUIStyle style) { return Field("TextField", position, text, -1); }
		public static string TextField(Rect position, string text, int maxLength) { return Field("TextField", position, text, maxLength); }
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return Field("TextField", position, text, maxLength); }
		public static string PasswordField(Rect position, string password, char maskChar) { return Field("PasswordField", position, password, -1); }
		public static string PasswordField(Rect position, string password, char maskChar, GUIStyle style) { return Field("PasswordField", position, password, -1); }
		public static string PasswordField(Rect position, string password, char maskChar, int maxLength) { return Field("PasswordField", position, password, maxLength); }
		public static string PasswordField(Rect position, string password, char maskChar, int maxLength, GUIStyle style) { return Field("PasswordField", position, password, maxLength); }

		/// <summary>A press inside focuses the field; typed text goes into the focused one.</summary>
		static string Field(string kind, Rect position, string text, int maxLength) {
			int id = ++control;
			if (Input.down && position.Contains(Host.GuiMouse)) Host.guiFocus = id;
			if (Host.guiFocus == id && Host.typed.Length > 0) {
				foreach (char ch in Host.typed.ToString()) {
					if (ch == '\b') { if (text.Length > 0) text = text.Substring(0, text.Length - 1); }
					else if (maxLength < 0 || text.Length < maxLength) text += ch;
				}
				Host.typed.Clear();
			}
			// maskChar is never used: the recorded text is always masked with '*'.
			Host.DrawGui(kind, kind == "PasswordField" ? new string('*', text.Length) : text, position);
			return text;
		}
	}
}
