using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The build list and one builder per kind of scene, making only the objects, tags, components and
// inspector values the scripts look up (../shared/scenes.md). No art: blank placeholders.
// Play area x -5..5, y -3.75..3.75; levels put the swan at (-3, 0) and the cygnets in rows to her right.
public static class Scenes
{
	public static Dictionary<string, Action> Buttons = new Dictionary<string, Action>();   // the scene's UI buttons
	public static List<Text> Texts = new List<Text>();                                     // UI texts, for `screen`
	static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	static readonly float[] rows = { 0f, -1.5f, 1.5f, -3f, 3f };

	public static void Register()
	{
		Buttons.Clear(); Texts.Clear(); prefabs.Clear();
		Engine.AddScene("logo", Logo);
		Engine.AddScene("menu", Menu);
		Engine.AddScene("story", () => Base());
		Engine.AddScene("level_select", Select);
		for (int i = 1; i <= 7; i++) { int n = i; Engine.AddScene("tutorial_" + n, () => Tutorial(n)); }
		for (int c = 1; c <= 3; c++)
			for (int l = 1; l <= 20; l++) { int n = (c - 1) * 20 + l; Engine.AddScene("level_" + c + "-" + l, () => Level(n)); }
		for (int b = 1; b <= 5; b++) { int n = 60 + b; Engine.AddScene("bonus_" + b, () => Level(n)); }
	}

	// ---- helpers

	static GameObject Obj(string name, float x = 0, float y = 0, string tag = null, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		if (tag != null) g.tag = tag;
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	// A prefab, made once a start (scripts may change a prefab's fields, as in Unity).
	static GameObject Pre(string name, Action<GameObject> make)
	{
		if (!prefabs.TryGetValue(name, out GameObject g))
		{
			g = Engine.Prefab(name);
			make(g);
			prefabs[name] = g;
		}
		return g;
	}

	static CircleCollider2D Circle(GameObject g, float r, bool trigger = true)
	{
		CircleCollider2D c = g.AddComponent<CircleCollider2D>();
		c.radius = r; c.isTrigger = trigger;
		return c;
	}

	static BoxCollider2D Box(GameObject g, float w, float h)
	{
		BoxCollider2D b = g.AddComponent<BoxCollider2D>();
		b.size = new Vector2(w, h); b.isTrigger = true;
		return b;
	}

	static Rigidbody2D Body(GameObject g, float drag)
	{
		Rigidbody2D b = g.AddComponent<Rigidbody2D>();
		b.drag = drag;
		return b;
	}

	static Text Txt(GameObject g, string s)
	{
		Text t = g.AddComponent<Text>();
		t.text = s;
		Texts.Add(t);
		return t;
	}

	static GameObject Img(string name, GameObject parent = null, float x = 0)
	{
		GameObject g = Obj(name, x, 0, null, parent);
		g.AddComponent<Image>(); g.AddComponent<CanvasRenderer>();
		return g;
	}

	static AudioClip Clip(string n) => new AudioClip { name = n };

	static void Btn(string name, Action a) => Buttons[name] = a;

	// ---- what every scene but logo has: menu (first, so its Start runs before the camera's), camera, fade-in

	static menuScript Base()
	{
		Buttons.Clear();
		menuScript m = Obj("menu").AddComponent<menuScript>();
		m.menuGUI = new GUISkin(); m.fbGUI = new GUISkin(); m.cgGUI = new GUISkin(); m.addGUI = new GUISkin();
		m.iapGUI = new GUISkin(); m.timeGUI = new GUISkin(); m.trophGUI = new GUISkin();
		m.redRib = Ribbon("redRib", 0); m.greenRib = Ribbon("greenRib", 1); m.blueRib = Ribbon("blueRib", 2);
		Cam(true);
		fadeScript f = Obj("fadeIn").AddComponent<fadeScript>();
		f.isFadeIn = true; f.fadeOutTexture = new Texture2D();
		return m;
	}

	static GameObject Ribbon(string name, int k) => Pre(name, g =>
	{
		ribbonScript r = g.AddComponent<ribbonScript>();
		r.isRed = k == 0; r.isGreen = k == 1; r.isBlue = k == 2;
		g.AddComponent<SpriteRenderer>();
	});

	static void Cam(bool input)
	{
		GameObject g = Obj("Main Camera", 0, 0, "MainCamera");
		g.transform.position = new Vector3(0, 0, -10);
		g.AddComponent<Camera>().orthographicSize = 3.75f;
		g.AddComponent<ScreenSize>();
		if (!input) return;
		g.AddComponent<inputScript>().Ripple = Pre("ripple", r =>
		{
			r.tag = "ripple";
			r.AddComponent<rippleScript>(); r.AddComponent<Renderer>();
			Circle(r, 0.5f);
			r.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		});
	}

	// ---- logo (0): the objects kept for the whole run, a camera and the logo timer

	static void Logo()
	{
		Buttons.Clear();
		GameObject m = Obj("manager");
		AudioSource music = m.AddComponent<AudioSource>();
		music.clip = Clip("music");
		m.AddComponent<levelScript>();
		SoundEffectsHelper s = m.AddComponent<SoundEffectsHelper>();   // its Awake keeps the manager
		s.dripSound = Clip("drip"); s.drip1Sound = Clip("drip1"); s.drip2Sound = Clip("drip2"); s.drip3Sound = Clip("drip3");
		s.clickSound = Clip("click"); s.successSound = Clip("success");
		s.successSource = Obj("success", 0, 0, null, m).AddComponent<AudioSource>();
		s.successSource.clip = s.successSound;
		m.AddComponent<AutoFade>().fader = Pre("fader", g => g.AddComponent<fadeScript>().fadeOutTexture = new Texture2D());
		m.AddComponent<SpecialEffectsHelper>().splashEffect =
			Pre("splash", g => g.AddComponent<ParticleSystem>().startLifetime = 1f).GetComponent<ParticleSystem>();
		music.Play();

		GameObject h = Obj("hearts");
		heartScript hs = h.AddComponent<heartScript>();   // its Start keeps the hearts
		h.AddComponent<adScript>();
		hs.loadOb = Obj("load", 0, 0, null, h);
		hs.loadText = Txt(hs.loadOb, "");
		hs.loadOb.SetActive(false);
		hs.back = Img("back", h);
		hs.back.SetActive(false);
		hs.redRib_new = Img("redRib_new", h); hs.greenRib_new = Img("greenRib_new", h); hs.blueRib_new = Img("blueRib_new", h);
		hs.heartAdd1_new = Obj("heartAdd1_new", 0, 0, null, h);
		hs.heartAdd2_new = Obj("heartAdd2_new", 0, 0, null, h);
		hs.heartAdd3_new = Obj("heartAdd3_new", 0, 0, null, h);

		Cam(false);
		Obj("logo").AddComponent<logoScript>();
	}

	// ---- menu (1)

	static void Menu()
	{
		menuScript m = Base();
		m.gdprOb = Obj("gdprOb");
		Txt(m.gdprOb, "ads consent: press GDPR_firstShown to accept");
		m.gdprOb.SetActive(false);

		GameObject opt = Obj("optionsOb", 1066);   // settings panel, off screen until setClick
		m.optionsOb = opt.transform;
		m.gdprText = Txt(Obj("gdprText", 0, 0, null, opt), "");
		m.soundOb = Obj("soundOb", 0, 0, null, opt);
		m.soundText = Txt(m.soundOb, "Turn Sound Off");
		Text save = Txt(Obj("saveText", 0, 0, null, opt), "Delete save file?");
		GameObject choice = Obj("adChoice", 0, 0, null, opt);   // the panel GDPR_Click and SetGDPR get
		Txt(choice, "targeted ads: press SetGDPR to turn them off");
		choice.SetActive(false);
		m.infoOb = Obj("infoOb", 1066).transform;
		m.optionsBut = Img("optionsBut");
		m.infoBut = Img("infoBut");

		GameObject bird = Obj("bird", 0, -1.5f);
		menuPlayerScript b = bird.AddComponent<menuPlayerScript>();
		Body(bird, 1f);
		b.swan1 = Obj("swan1", 0, 0, null, bird); b.swan2 = Obj("swan2", 0, 0, null, bird); b.swan3 = Obj("swan3", 0, 0, null, bird);

		runScript run = Obj("slidePanel", 15).AddComponent<runScript>();
		run.slideGUI = new GUISkin(); run.cgGUI = new GUISkin(); run.xGUI = new GUISkin(); run.tickGUI = new GUISkin();
		run.slideBut = Obj("slideBut");
		run.slideBut.SetActive(false);

		Btn("setClick", m.setClick); Btn("infoClick", m.infoClick);
		Btn("backClick", m.backClick); Btn("backClick2", m.backClick2);
		Btn("SoundClick", m.SoundClick); Btn("MusicClick", m.MusicClick);
		Btn("SaveClick", () => m.SaveClick(save));
		Btn("fbClick", m.fbClick); Btn("RateClick", m.RateClick); Btn("CGClick", m.CGClick);
		Btn("PrivClick", m.PrivClick); Btn("AdClick", m.AdClick); Btn("gpgClick", m.gpgClick);
		Btn("GDPR_firstShown", m.GDPR_firstShown);
		Btn("GDPR_Click", () => m.GDPR_Click(choice));
		Btn("SetGDPR", () => m.SetGDPR(choice));
		Btn("slideIn", () => runScript.isSlideRight = true);
		Btn("slideOut", () => runScript.isSlideLeft = true);
	}

	// ---- level_select (3): four paintings, their pages of tiles

	static void Select()
	{
		Base();
		Obj("mapCanvas", 0, 0, "mapCanvas");
		Obj("menuL", -4.5f, 0, "menuL");
		Obj("menuR", 4.5f, 0, "menuR");
		GameObject c2 = Obj("mapCanvas2", 0, 0, "mapCanvas2");
		Text cyg = Txt(Obj("cygText", 0, 0, null, c2), "");
		GameObject[] pages = new GameObject[5];
		for (int p = 1; p <= 4; p++) pages[p] = Obj("page" + p, 0, 0, "map" + p);
		for (int t = 1; t <= 65; t++) Tile(t, pages[t <= 20 ? 1 : t <= 40 ? 2 : t <= 60 ? 3 : 4]);
		for (int n = 1; n <= 4; n++)
		{
			GameObject g = Obj("map" + n, n == 1 ? 0 : 11, -0.7f);
			mapScript s = g.AddComponent<mapScript>();
			s.mapNum = n; s.cygText = cyg;
			// Stands in for the zoom animations: mapScript reads a scale of 1 as the preview.
			g.AddComponent<Animator>().controller = k => g.transform.localScale = Vector3.one * (k == "swivel" ? 1.2f : 1f);
		}
	}

	// Tiles on a 5 x 4 grid, x -3.6..3.6, y 1.2..-2.4 (clear of the zoom-out band y >= 2).
	static void Tile(int t, GameObject page)
	{
		int k = (t - 1) % 20;
		GameObject g = Obj("tile" + t, -3.6f + 1.8f * (k % 5), 1.2f - 1.2f * (k / 5), null, page);
		selectScript s = g.AddComponent<selectScript>();
		s.number = t; s.selGUI = new GUISkin(); s.selGUI2 = new GUISkin();
		g.AddComponent<BoxCollider>().size = new Vector3(0.9f, 0.9f, 0.9f);
		if (t % 20 != 0 || t > 60) Obj("ribbon_red", 0, 0, null, g);
		if (t % 20 != 0 && t < 60) { Obj("ribbon_green", 0, 0, null, g); Obj("ribbon_blue", 0, 0, null, g); }
	}

	// ---- play scenes: the pieces

	static GameObject Swan(float x, float y, float drag = 1.75f, float r = 0.3f)
	{
		GameObject g = Obj("swan", x, y, "Player");
		g.AddComponent<playerScript>();
		Body(g, drag);
		Circle(g, r, false);
		Obj("trail", 0, 0, null, g).AddComponent<ParticleSystem>();
		return g;
	}

	// A mover wanders (up and down, never quite off the water) or, held (isStat), drifts only in currents.
	static followScript Cyg(float x, float y, bool mover = false, bool held = false, float drag = 1.5f)
	{
		GameObject g = Obj("cygnet", x, y, "goal");
		followScript f = g.AddComponent<followScript>();
		Circle(g, 0.3f);
		g.AddComponent<shrinkScript>().isCygnet = true;
		g.AddComponent<SpriteRenderer>();
		if (mover)
		{
			f.isMover = true;
			g.AddComponent<goalScript>().isStat = held;
			Body(g, drag);
			g.AddComponent<TrailRenderer>();
		}
		return f;
	}

	static GameObject Hazard(float x, float y)
	{
		GameObject g = Obj("rock", x, y, "fail");
		Circle(g, 0.3f);
		g.AddComponent<shrinkScript>();
		return g;
	}

	static void Rock(GameObject g, float x, float y, float time, bool iceHeld = false)
	{
		rockScript r = g.AddComponent<rockScript>();
		r.finishPos = new Vector3(x, y, 0); r.time = time; r.isIceHeld = iceHeld;
	}

	static spawnScript Current(string tag, float x, float y, float w, float h)
	{
		GameObject g = Obj("current", x, y, tag);
		Box(g, w, h);
		spawnScript s = g.AddComponent<spawnScript>();
		s.isCurrent = true;
		s.backBubble = Pre("leaf", l => { l.AddComponent<leafScript>().isCurrent2 = tag == "current2"; l.AddComponent<Rigidbody>(); });   // leaves run along the current
		s.minX = x - w / 2; s.maxX = x + w / 2; s.minY = y - h / 2; s.maxY = y + h / 2;
		return s;
	}

	// Ice in front of the swan, the rock it holds and a piece that spins once ice breaks.
	static void Ice(float x, float y)
	{
		GameObject g = Obj("ice", x, y, "ice1");
		g.AddComponent<iceScript>(); g.AddComponent<SpriteRenderer>();
		Obj("crack", 0, 0, null, g);
		g.AddComponent<iceCollScript>();
		Body(g, 2f);
		Box(g, 0.3f, 1.2f);
		Rock(Hazard(2f, 2.8f), 4f, 2.8f, 2f, true);
		Obj("icePiece", x, y + 1f).AddComponent<rotateScript>().isIce = true;
	}

	static void Scenery()
	{
		Obj("back", 0, 0, "back").AddComponent<Renderer>();
		Obj("fore", 0, 0, "fore").AddComponent<Renderer>();
		Obj("weather", 0, 0, "weather");
		Obj("bubbles").AddComponent<spawnScript>().backBubble =
			Pre("bubble", g => { g.AddComponent<bubbleScript>(); g.AddComponent<Rigidbody>(); });
		GameObject fish = Obj("fish");
		fish.AddComponent<fishScript>(); fish.AddComponent<SpriteRenderer>();
		Body(fish, 1f);
		// Bands off the top and right edges where movers drift: goalScript counts a "levelBox" by name.
		Box(Obj("levelBox", 0, 5.1f), 16f, 2.8f);
		Box(Obj("levelBox", 6.6f, 0), 2.6f, 14f);
	}

	// ---- tutorials (4-10)

	static void Tutorial(int n)
	{
		Base();
		Scenery();
		switch (n)
		{
			case 1:   // taps count in x (-3, swan x), y +-0.5; the ripple is put at (-2.5, 0)
				Swan(-1.5f, 0); Cyg(0.3f, 0); Obj("finger", -2.2f, -0.4f, "finger");
				break;
			case 2:   // further from the ripple: a gentler push
				Swan(-1.2f, 0); Cyg(0.6f, 0);
				break;
			case 3: Swan(-1.5f, 0); Cyg(0.5f, 0); break;
			case 4:   // ripples at (-3.75, 0.8) then (3.25, 0.8); done when she stops past x -0.3
				// The second ripple reaches 1.6 units and always turns her back: only a wide, light
				// swan reaches it and stops short of the mark (second tap 0.35-0.55 s after the first).
				Swan(-2.7f, 0.8f, 0.3f, 0.7f);
				Obj("finger1", -3.6f, 0.8f, "finger1"); Obj("finger2", 3f, 0.8f, "finger2");
				Box(Obj("tut4_end", 2.4f, 0.8f, "tut4_end"), 5.4f, 3f);
				break;
			case 5:   // first ripple at (-4.5, 1.15), the second where tapped, round the corner
				Swan(-3.5f, 1.15f);
				Obj("finger1", -4.2f, 1.15f, "finger1"); Obj("finger2", -1.7f, 1.6f, "finger2");
				Cyg(-1f, -1.2f);
				break;
			case 6:   // a current carries her on to the cygnet
				Swan(-1.5f, 0); Current("current2", 2.25f, 0, 5.5f, 1.6f); Cyg(2.5f, 0);
				break;
			case 7:   // ice just in front: a close tap sends her through it fast
				Swan(-1.5f, 0); Ice(-0.5f, 0); Cyg(1f, 0);
				break;
		}
	}

	// ---- levels 1-60 and bonus levels 61-65

	static int Count(int n)
	{
		levelScript l = levelScript.levelInstance;
		return l != null && n < l.allCyg.Count ? l.allCyg[n] : 1;
	}

	// Movers: the last of level_1-7, the last two of bonus_1; level_3-7's drift in a current.
	static bool Mover(int n, int i, int count) => n == 47 || (n == 7 && i == count - 1) || (n == 61 && i >= count - 2);

	static void Level(int n)
	{
		menuScript m = Base();
		Scenery();
		int count = Count(n);
		if (n == 60) { BlackSwan(count); return; }
		GameObject swan = Swan(-3f, 0);
		if (n > 60) Swan(-3f, -1.5f);   // bonus: ripples stay live and push both
		if (n > 20 && n <= 40)
		{
			spawnScript c = Current("current2", 0, 1.8f, 10f, 1.2f);   // above the row, pushing right
			if (n == 30 || n == 33) { c.isStopping = true; c.stopTime = 3f; c.stopCount = 1; }
		}
		if (n == 20 || n == 40) { Boss(m, swan, count); return; }
		for (int i = 0; i < count; i++)
		{
			float y = n == 47 ? 1.5f : rows[Math.Min(i / 6, 4)];
			followScript f = Cyg(-1.4f + 1.1f * (i % 6), y, Mover(n, i, count), n == 47, n == 61 ? 2.5f : 1.5f);
			if (i == count - 1) { f.isGold1 = n == 15; f.isGold2 = n == 35; f.isGold3 = n == 55; }
		}
		if (n == 47) Current("current2", 0, 1.5f, 10f, 1.2f);   // carries its cygnets off the right edge
		if (n > 40 && n < 60) Ice(-2f, n == 47 ? 1.5f : 0);   // level_3-7's sits in its current
		GameObject rock = Hazard(n > 60 ? -4.5f : -2f, 2.8f);
		if (n <= 40 && n % 4 == 0) Rock(rock, 2f, 2.8f, 3f);
	}

	// level_1-20, level_2-20: rocks and plants to spawn, borders, the brother(s) running out and back.
	static void Boss(menuScript m, GameObject swan, int count)
	{
		swan.AddComponent<menuPlayerScript>();
		m.rock1 = BossOb("rock1"); m.rock2 = BossOb("rock2"); m.rock3 = BossOb("rock3"); m.rock4 = BossOb("rock4");
		m.plant1 = BossOb("plant1"); m.plant2 = BossOb("plant2");
		m.topBorder = Obj("topBorder", 0, 3.5f);
		m.botBorder = Obj("botBorder", 0, -3.5f);
		for (int i = 0; i < count; i++)
		{
			GameObject b = Obj("brother", -1.5f, count == 1 ? 0 : 0.6f - 1.2f * i, "goal");
			followScript f = b.AddComponent<followScript>();
			f.isMover = true; f.isBoss = true;
			b.AddComponent<menuPlayerScript>().isCyg = true;
			shrinkScript s = b.AddComponent<shrinkScript>();
			s.isBoss = true; s.isObMovingDown = true; s.isCygnet = true;
			Body(b, 1f);
			b.AddComponent<Renderer>();   // before the trail: shrinkScript asks the first renderer if he is seen
			b.AddComponent<TrailRenderer>();
			Circle(b, 0.3f);
		}
	}

	static GameObject BossOb(string name) => Pre(name, g =>
	{
		g.tag = "fail";
		shrinkScript s = g.AddComponent<shrinkScript>();
		s.isBossLevel = true; s.isObMovingUp = true;
		Circle(g, 0.4f);
	});

	// level_3-20: the black swan lunges at the swan; lure her onto the rocks.
	static void BlackSwan(int count)
	{
		GameObject swan = Swan(-3.5f, 0);
		GameObject g = Obj("blackSwan", 3.5f, 0, "boss");
		bossScript b = g.AddComponent<bossScript>();
		b.playerHit = swan;
		b.bossBody = Obj("body", 0, 0, null, g);
		b.bossBody.AddComponent<Renderer>();
		b.bossHealth = Obj("health", 0, 3.4f);
		b.bossHealth.transform.localScale = new Vector3(1, 6, 1);
		Circle(g, 0.4f);
		Body(g, 2f);
		Hazard(0.5f, 0); Hazard(0.5f, 2.2f); Hazard(0.5f, -2.2f);
		for (int i = 0; i < count; i++) Cyg(0, -20f);   // out of reach: she is beaten, not caught
	}
}
