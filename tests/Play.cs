using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Each test starts the game afresh in its own data folder, keeps the printed lines, and fails if a
// script threw.
public abstract class Play : IDisposable
{
	protected readonly string dir = Path.Combine(Path.GetTempPath(), "swan-" + Path.GetRandomFileName());
	protected readonly List<string> lines = new List<string>();

	protected Play() { Start(); }

	protected void Start(int width = 1024, int height = 768)
	{
		Engine.Out = lines.Add;
		Game.Start(dir, width, height);
		Game.Wait(0.05f);   // the kept objects' Start has read the save
	}

	public void Dispose() => Assert.Equal(0, Engine.Exceptions);

	protected static string Scene => SceneManager.GetActiveScene().name;
	protected static menuScript Menu => menuScript.menuInstance;
	protected static levelScript Level => levelScript.levelInstance;
	protected static string Texts => Game.Screen();

	// Waits until the scene is loaded, at most the given seconds.
	protected static void WaitFor(string scene, float most = 15f)
	{
		for (float t = 0; t < most && Scene != scene; t += 0.1f) Game.Wait(0.1f);
		Assert.Equal(scene, Scene);
	}

	protected static void WaitUntil(Func<bool> done, float most = 15f)
	{
		for (float t = 0; t < most && !done(); t += 0.1f) Game.Wait(0.1f);
		Assert.True(done());
	}

	// The first live component of that type in the scene.
	protected static T Component<T>() where T : class
	{
		foreach (GameObject g in Engine.Objects)
			if (g.GetComponent<T>() != null) return g.GetComponent<T>();
		return null;
	}

	protected static GameObject Named(string name) => System.Linq.Enumerable.First(Engine.Objects, g => g.name == name);

	// Touches the GUI button drawn above (same column) or beside (same row) the label that starts
	// with the text.
	protected static void Press(string label)
	{
		GuiItem l = System.Linq.Enumerable.Last(Engine.Drawn, d => d.text != null && d.text.StartsWith(label));
		GuiItem b = System.Linq.Enumerable.FirstOrDefault(Engine.Drawn, d => d.kind == "button" && System.Math.Abs(d.rect.center.x - l.rect.center.x) < 1)
			?? System.Linq.Enumerable.First(Engine.Drawn, d => d.kind == "button" && System.Math.Abs(d.rect.center.y - l.rect.center.y) < 1);
		Game.Touch(b.rect.center.x, UnityEngine.Screen.height - b.rect.center.y);
	}

	protected static Transform Swan => GameObject.FindWithTag("Player").transform;

	// A GUI label with the text drawn on the last frame, not fully transparent.
	protected static bool Shown(string text) => System.Linq.Enumerable.Any(Engine.Drawn, d => d.kind == "label" && d.alpha > 0 && d.text != null && d.text.Contains(text));

	// Loads a level and taps its card to start play.
	protected static void StartPlay(string level)
	{
		Game.Load(level);
		Game.Wait(1f);
		Game.Tap(0, -2);
		Game.Wait(0.7f);
		Assert.True(Menu.isLevelPlay);
	}

	// Taps one unit behind the swan (left of her) and lets her swim.
	protected static void Push(float wait = 2f)
	{
		Vector3 p = Swan.position;
		Game.Tap(p.x - 1f, p.y);
		Game.Wait(wait);
	}

	// Puts the swan on each cygnet in turn, as if she swam there.
	protected static void CatchAll()
	{
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("goal"))
		{
			Swan.position = g.transform.position;
			Game.Wait(0.05f);
		}
	}

	// A returning player who has reached the given level.
	protected void Reached(int maxLevel)
	{
		Level.maxLevel = maxLevel;
		PlayerPrefs.SetInt("gdpr", 1);
	}
}
