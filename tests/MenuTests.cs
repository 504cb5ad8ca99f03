/*
 * Works the main menu through its buttons and taps: first-run consent, the map page a returning
 * player lands on, ad consent, the settings and info panels, sound and music, outside links, save
 * reset and the slide panel. Game.Press is given a button object's name, while Press is given its
 * shown text. Opened links, sounds and ad calls are read from the lines log, which some tests
 * clear first so that counts start at zero.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Job 3 (main menu), 11 (sound), 12 (ad results) and 13 (settings slide panel).
public class MenuTests : Play
{
	void ToMenu() { Game.Load("menu"); Game.Wait(0.5f); }

	[Fact]
	public void FirstRunAsksConsentThenATapGoesToLevelOne()
	{
		ToMenu();
		// On a first run the consent panel shows, and a tap meant for play is held back: 4 s later
		// the scene is still the menu.
		Assert.True(Menu.gdprOb.activeSelf);
		Game.Tap(0, -2);
		Game.Wait(4f);
		Assert.Equal("menu", Scene);
		Game.Press("GDPR_firstShown");
		Game.Wait(1f);
		// A gdpr value of 1 stands for targeted ads on and 2 for off, as the targeted ads test
		// below also checks.
		Assert.Equal(1, PlayerPrefs.GetInt("gdpr"));
		Assert.Contains("Tap anywhere to continue", Texts);
		Game.Tap(-3, 3);   // the top corners are left to the menu's buttons
		Game.Wait(1f);
		Assert.False(AutoFade.inst.Fading);
		Game.Tap(0, -2);
		WaitFor("level_1-1");
	}

	[Fact]
	public void ReturningPlayerGoesToTheMapPageOfHisChapter()
	{
		// In these cases the page is 1 + (max - 1) / 20: 20 stays on page 1, 21 moves to page 2,
		// and 61 gives page 4.
		foreach (var (max, page) in new[] { (2, 1), (20, 1), (21, 2), (40, 2), (41, 3), (60, 3), (61, 4) })
		{
			Start();
			Reached(max);
			ToMenu();
			Game.Tap(2, -2);
			WaitFor("level_select");
			Assert.Equal(page, inputScript.mapChoice);
		}
	}

	[Fact]
	public void TargetedAdsSwitchOffAndOn()
	{
		Reached(1);
		ToMenu();
		Game.Press("GDPR_Click");
		Assert.True(Named("adChoice").activeSelf);
		Game.Press("SetGDPR");
		// Switching off stores 2 and reports consent false, and later ad loads carry npa=1;
		// switching back on stores 1.
		Assert.Equal("Targeted Ads Off", Menu.gdprText.text);
		Assert.Equal(2, PlayerPrefs.GetInt("gdpr"));
		Assert.Contains("ad: consent false", lines);
		Game.Press("AdClick");
		Assert.Contains(lines, l => l.StartsWith("ad: load") && l.EndsWith("extras npa=1"));
		Game.Press("GDPR_Click");
		Assert.Equal("Targeted Ads On", Menu.gdprText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("gdpr"));
	}

	[Fact]
	public void SettingsPanelSlidesInHoldsTapsAndSlidesOut()
	{
		Reached(1);
		ToMenu();
		Game.Press("setClick");
		// The options button hides while the panel slides in. After 1.1 s the panel rests at local
		// zero, and a tap must not start a game in the next 3.5 s.
		Assert.False(Menu.optionsBut.activeSelf);
		Game.Wait(1.1f);
		Assert.Equal(Vector3.zero, Menu.optionsOb.localPosition);
		Game.Tap(0, -2);
		Game.Wait(3.5f);
		Assert.Equal("menu", Scene);
		Game.Press("backClick");
		Assert.True(Menu.optionsBut.activeSelf && Menu.infoBut.activeSelf);
		Game.Wait(1.1f);
		// Back shows both buttons again at once and slides the panel out to local x 1066.
		Assert.Equal(new Vector3(1066, 0, 0), Menu.optionsOb.localPosition);
		Game.Press("infoClick");
		Game.Wait(1.1f);
		Assert.Equal(Vector3.zero, Menu.infoOb.localPosition);
		Game.Press("backClick2");
		// Once the info panel is closed, a tap starts level 1 again.
		Game.Tap(0, -2);
		WaitFor("level_1-1");
	}

	[Fact]
	public void SoundAndMusicToggle()
	{
		ToMenu();
		AudioSource music = Level.GetComponent<AudioSource>();
		Game.Press("SoundClick");
		Assert.Equal("Turn Sound On", Menu.soundText.text);
		Assert.True(Level.isSoundEffectsOff);
		Assert.False(music.isPlaying);
		// The log is cleared so that the count of 3 below covers only the three presses that
		// follow.
		lines.Clear();
		Game.Press("SoundClick");
		Assert.Equal("Turn Sound Off", Menu.soundText.text);
		Assert.False(Level.isSoundEffectsOff);
		Assert.True(music.isPlaying);

		Game.Press("MusicClick");
		Assert.False(music.isPlaying);
		Assert.True(Level.isMusicOff);
		Game.Press("MusicClick");
		Assert.True(music.isPlaying);
		Assert.Equal(3, lines.Count(l => l == "sound: click"));   // sound on, music off, music on
	}

	[Fact]
	public void LinksSaveResetAndAd()
	{
		Reached(12);
		ToMenu();
		Game.Press("fbClick");
		// This button first tries the app link, then a second later the web page, giving two url
		// lines; rate, CG and privacy bring the total to five.
		Assert.Equal("url: fb://page/FACEBOOK_PAGE_ID", lines.Last());
		Game.Wait(1.1f);
		Assert.Equal("url: https://www.facebook.com/examplestudio", lines.Last());
		Game.Press("RateClick"); Game.Press("CGClick"); Game.Press("PrivClick");
		Assert.Equal(5, lines.Count(l => l.StartsWith("url: ")));

		// Save reset takes two presses: the first only asks for confirmation and leaves level 12,
		// and the second sets 0 and writes the file.
		Game.Press("SaveClick");
		Assert.Equal(12, Level.maxLevel);
		Assert.Contains("are you sure?", Texts);
		Game.Press("SaveClick");
		Assert.Equal(0, Level.maxLevel);
		Assert.True(File.Exists(SaveLoad.currentFilePath));

		Game.Press("AdClick");
		Assert.Contains("ad: show", lines);
		Assert.Contains("Thank you", Texts);
		Game.Wait(2.1f);
		// The ad's thank-you text must be gone again within 2.1 s.
		Assert.DoesNotContain("Thank you", Texts);
	}

	[Fact]
	public void MenuBirdShowsSwansByProgressAndWanders()
	{
		// The swans shown follow the highest level reached: none up to 20, one from 21 to 40, all
		// three from 41.
		foreach (var (max, shown) in new[] { (20, 0), (21, 1), (40, 1), (41, 3) })
		{
			Start();
			Reached(max);
			ToMenu();
			menuPlayerScript bird = Component<menuPlayerScript>();
			Assert.Equal(shown, new[] { bird.swan1, bird.swan2, bird.swan3 }.Count(s => s.activeSelf));
		}
		Vector3 at = Component<menuPlayerScript>().transform.position;
		Game.Wait(3f);
		Assert.NotEqual(at, Component<menuPlayerScript>().transform.position);
	}

	[Fact]
	public void SlidePanelButtons()
	{
		Reached(1);
		ToMenu();
		runScript run = Component<runScript>();
		// Setting the static flag starts the slide. The button hides while the panel moves and
		// returns once the panel rests at zero after 0.7 s.
		runScript.isSlideRight = true;
		Game.Wait(0.3f);
		Assert.False(run.slideBut.activeSelf);
		Game.Wait(0.4f);
		Assert.Equal(Vector3.zero, run.transform.position);
		Assert.True(run.slideBut.activeSelf);

		AudioSource music = Level.GetComponent<AudioSource>();
		Press("turn music off");
		Assert.False(music.isPlaying);
		Assert.Contains("turn music on", Texts);
		Assert.DoesNotContain("url: market://search?q=secret+cure+alex+harlow", lines);   // a row of its own
		Press("search google play for soundtrack song 3");
		Assert.Contains("url: market://search?q=secret+cure+alex+harlow", lines);
		Press("turn sound effects off");
		Assert.True(Level.isSoundEffectsOff);
		Press("please rate");
		Assert.Contains("url: market://details?id=com.example.ripple", lines);

		Level.maxLevel = 9;
		// Delete also needs the confirm row. The reset must then start no game, so the scene stays
		// menu for 3.5 s.
		Press("Delete save");
		Assert.Equal(9, Level.maxLevel);
		Press("are you sure");
		Assert.Equal(0, Level.maxLevel);
		Game.Wait(3.5f);
		Assert.Equal("menu", Scene);   // the panel's taps start no game

		runScript.isSlideLeft = true;
		Game.Wait(0.1f);
		Assert.False(run.slideBut.activeSelf);
		Game.Wait(0.6f);
		// Sliding left parks the panel at x 15, after which a tap starts level 1 again.
		Assert.Equal(new Vector3(15, 0, 0), run.transform.position);
		Game.Tap(0, -2);
		WaitFor("level_1-1");
	}
}
