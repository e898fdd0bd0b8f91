// The start: does the engine's part for the first screen (Login) and lets a person play it from the
// terminal. Commands, one a line: click X Y (a GUI point: y down from the top, as the rectangles
// printed), type TEXT, key escape, wait SECONDS, quit. The first argument is Login's code (default ch2).
using System;
using System.Linq;
using UnityEngine;

static class Program {
	static GameObject Obj(string name, bool active) { var g = new GameObject(name); g.SetActive(active); return g; }

	static void Main(string[] args) {
		Host.Reset();
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		var login = new GameObject("Login").AddComponent<Login>();
		login.code = args.Length > 0 ? args[0] : "ch2";
		login.skin = new GUISkin();
		login.pass_text = Obj("pass_text", false);
		var message = login.pass_text.AddComponent<TextMesh>();
		login.loading_text = Obj("loading_text", false);
		login.level_status_loading = Obj("level_status_loading", false);
		login.splash_screen = Obj("splash_screen", true);
		login.g_login = Obj("g_login", false);
		login.g_signup = Obj("g_signup", false);
		login.welcome_screen = Obj("welcome_screen", false);
		string said = "", drawn = "";
		int asked = 0;
		for (string line = "wait 0"; line != null && line.Trim() != "quit"; line = Console.ReadLine()) {
			string[] w = line.Trim().Split(' ', 2);
			string arg = w.Length > 1 ? w[1] : "";
			switch (w[0]) {
				case "click": var p = arg.Split(' '); Host.Click(float.Parse(p[0]), Screen.height - float.Parse(p[1])); break;
				case "type": Host.Type(arg); break;
				case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); break;
				case "wait": Host.Seconds(float.Parse(arg)); break;
				default: if (line.Trim() != "") Console.WriteLine("? click X Y | type TEXT | key escape | wait SECONDS | quit"); continue;
			}
			Host.Frames(5); // the answers of the game's server arrive on the next frames
			if (message.text != said) Console.WriteLine("message: " + (said = message.text));
			string gui = string.Join("\n", Host.gui.Select(c => "  " + c.kind + " \"" + c.text + "\" x " + c.rect.x.ToString("0.#") + " y " + c.rect.y.ToString("0.#") + " w " + c.rect.width.ToString("0.#") + " h " + c.rect.height.ToString("0.#")));
			if (gui != drawn) Console.WriteLine("gui:\n" + (drawn = gui));
			for (; asked < Host.requests.Count; asked++) Console.WriteLine("scene asked: " + Host.requests[asked]);
		}
	}
}
