using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's side of the engine: a fresh start, the frames, and the commands a player types.
public static class Game
{
	static string shown;    // the scene last announced
	static object menu;     // and its menu

	// A fresh start, as a new launch of the app: the engine, the scripts' statics, the build list, logo.
	public static void Start(string dataDir, int width = 1024, int height = 768, int seed = 1)
	{
		Engine.Reset(dataDir, width, height, seed);
		ResetStatics();
		// Its initializer runs once a process.
		SaveLoad.currentFilePath = Application.persistentDataPath + "/SaveDataLir.bf";
		shown = null; menu = null;
		Scenes.Register();
		SceneManager.LoadScene("logo");
		Frame();
	}

	// Static fields of the scripts as a new process has them; a List becomes a new empty one.
	static void ResetStatics()
	{
		foreach (Type t in typeof(levelScript).Assembly.GetTypes())
		{
			if (t.Name.StartsWith("<") || t.ContainsGenericParameters) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsLiteral || f.IsInitOnly) continue;
				Type ft = f.FieldType;
				bool list = ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>);
				f.SetValue(null, list || ft.IsValueType ? Activator.CreateInstance(ft) : null);
			}
		}
	}

	// One frame, then a line if the active scene changed (a reload too: it has a new menu).
	static void Frame()
	{
		Engine.Frame();
		Scene s = SceneManager.GetActiveScene();
		menuScript m = menuScript.menuInstance;
		if (s.name != null && (s.name != shown || (m != null && !ReferenceEquals(m, menu))))
		{
			shown = s.name;
			menu = m;
			Engine.Line("scene: " + s.name + " (" + s.buildIndex + ")");
		}
	}

	public static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Frame();
	}

	public static void Wait(float s)
	{
		int n = (int)Math.Round(s * 60f);
		for (int i = 0; i < n; i++) Frame();
	}

	// A touch at a world point, through the main camera.
	public static void Tap(float x, float y)
	{
		Camera cam = Camera.main;
		if (cam == null) { Engine.Line("no camera to tap through"); return; }
		Vector3 p = cam.WorldToScreenPoint(new Vector3(x, y, 0));
		Touch(p.x, p.y);
	}

	// A touch at screen pixels, y up as Input has them.
	public static void Touch(float px, float py)
	{
		Engine.Touch(new Vector2(px, py));
		Frame();
	}

	// What the active scene's UI button calls, with the argument the scene wires.
	public static void Press(string name)
	{
		if (!Scenes.Buttons.TryGetValue(name, out Action a))
		{
			Engine.Line("no button " + name + " in " + SceneManager.GetActiveScene().name);
			return;
		}
		Engine.Run(a);
		Frame();
	}

	// GUI labels and buttons of the last frame (centres in screen pixels, y up), then active UI texts.
	public static string Screen()
	{
		StringBuilder sb = new StringBuilder();
		int w = UnityEngine.Screen.width, h = UnityEngine.Screen.height;
		foreach (GuiItem g in Engine.Drawn)
		{
			Rect r = g.rect;
			if (g.kind == "texture" || g.alpha <= 0f) continue;
			if (r.x + r.width < 0 || r.x > w || r.y + r.height < 0 || r.y > h) continue;
			sb.Append(string.Format(CultureInfo.InvariantCulture, "{0} \"{1}\" at {2:0} {3:0} alpha {4:0.00}\n",
				g.kind, Esc(g.text), r.x + r.width / 2, h - (r.y + r.height / 2), g.alpha));
		}
		Scenes.Texts.RemoveAll(t => t == null);
		foreach (Text t in Scenes.Texts)
		{
			if (!t.gameObject.activeInHierarchy || t.text == "") continue;
			float x = t.transform.position.x;
			sb.Append("text " + t.name + ": \"" + Esc(t.text) + "\"");
			sb.Append(Math.Abs(x) > 1f ? string.Format(CultureInfo.InvariantCulture, " (panel at x {0:0})\n", x) : "\n");
		}
		return sb.Length == 0 ? "(nothing shown)" : sb.ToString().TrimEnd('\n');
	}

	static string Esc(string s) => (s ?? "").Replace("\n", "\\n").Replace("\t", "\\t");

	// Positions of the active objects with that tag.
	public static string Find(string tag)
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject g in GameObject.FindGameObjectsWithTag(tag))
		{
			Vector3 p = g.transform.position;
			sb.Append(string.Format(CultureInfo.InvariantCulture, "{0} {1} at {2:0.00} {3:0.00}\n", tag, g.name, p.x, p.y));
		}
		return sb.Length == 0 ? "no " + tag : sb.ToString().TrimEnd('\n');
	}

	// The command loop: one command a line, until quit or the end of the input.
	public static void Run(TextReader input, bool echo = false)
	{
		string line;
		while ((line = input.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == "" || line.StartsWith("#")) continue;
			if (echo) Engine.Line("> " + line);
			string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (w[0])
				{
					case "wait": Wait(F(w[1])); break;
					case "tap": Tap(F(w[1]), F(w[2])); break;
					case "touch": Touch(F(w[1]), F(w[2])); break;
					case "press": Press(w[1]); break;
					case "screen": Engine.Line(Screen()); break;
					case "find": Engine.Line(Find(w[1])); break;
					case "quit": return;
					default: Engine.Line("commands: wait S, tap X Y, touch PX PY, press NAME, screen, find TAG, quit"); break;
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Engine.Line("bad command: " + line);
			}
		}
	}

	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
}

// dotnet run --project example [--data DIR] [--screen WxH] [--seed N]
static class Program
{
	static void Main(string[] args)
	{
		string data = Environment.GetEnvironmentVariable("GAME_DATA");
		if (string.IsNullOrEmpty(data))
			data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".swan-game");
		int w = 1024, h = 768, seed = 1;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			string v = args[i + 1];
			if (args[i] == "--data") data = v;
			else if (args[i] == "--seed") seed = int.Parse(v);
			else if (args[i] == "--screen")
			{
				string[] p = v.Split('x');
				w = int.Parse(p[0]); h = int.Parse(p[1]);
			}
		}
		Game.Start(data, w, h, seed);
		Game.Run(Console.In, Console.IsInputRedirected);
	}
}
