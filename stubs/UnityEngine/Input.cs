// Stand-in for the engine's input, time and screen (UnityEngine), fed by Host.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		internal static Vector3 mouse, mouseAtFrameStart;
		internal static float mouseDeltaX;
		internal static bool held, down, up;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only button 0 ever reads as held here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }
		public static bool GetKeyUp(string name) { return GetKeyUp(Parse(name)); }
		static KeyCode Parse(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name.Replace(" ", ""), true); }
		/// <summary>"Mouse X": this frame's horizontal mouse move in pixels.</summary>
		public static float GetAxis(string axisName) {
			if (axisName == "Mouse X") return mouseDeltaX;
			throw new ArgumentException("axis not stood in for: " + axisName);
		}
		/// <summary>
		/// No touches ever arrive in this stub, unlike Unity on touch devices.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
	}

	public static class Time {
		internal static double now;
		internal static float delta;
		public static float timeScale = 1;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return delta; } }
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Screen {
		public static int width { get; internal set; } = 1024;
		public static int height { get; internal set; } = 768;
	}
}
