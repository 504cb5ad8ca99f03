/*
 * Tests story pages, the sound effects helper and ad result messages. Each page test sets
 * levelScript.storyCounter, loads the story scene, then taps or waits until the scene that page
 * leads to has loaded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Job 4 (story pages), 11 (sound) and 12 (ad results).
public class StoryTests : Play
{
	[Fact]
	public void OpeningPagesThenTutorialOne()
	{
		Game.Wait(7.5f);
		Assert.Equal("story", Scene);
		string[] pages = { "Aeons ago", "The king remarried", "The new queen", "The eldest, Finnula" };
		foreach (string page in pages)
		{
			Game.Wait(2f);
			Assert.Contains(page, Texts);
			Game.Tap(0, 0);
		}
		WaitFor("tutorial_1");
	}

	[Fact]
	public void PagesOpenTheirScenes()
	{
		// storyCounter picks the page, and a tap on that page opens the scene paired with it.
		foreach (var (counter, scene) in new[] { (4, "menu"), (5, "level_1-6"), (6, "tutorial_4"), (7, "level_1-16"), (8, "level_1-20"), (9, "level_select"), (12, "level_2-16"), (17, "level_3-20") })
		{
			Start();
			levelScript.storyCounter = counter;
			Game.Load("story");
			Game.Wait(0.5f);
			Game.Tap(0, 0);
			WaitFor(scene, 8f);
		}
	}

	[Fact]
	public void PageMovesOnAfter45Seconds()
	{
		levelScript.storyCounter = 4;
		Game.Load("story");
		// At 44 s the page is still showing; the move to the menu comes only after 45 s.
		Game.Wait(44f);
		Assert.Equal("story", Scene);
		WaitFor("menu", 8f);
	}

	[Fact]
	public void EndingPagesOpenEveryLevel()
	{
		// With level 60 reached, reading the four ending pages must raise maxLevel to 61.
		Reached(60);
		levelScript.storyCounter = 18;
		Game.Load("story");
		for (int i = 0; i < 4; i++)
		{
			Game.Wait(2f);
			Game.Tap(0, 0);
		}
		WaitFor("menu", 8f);
		Assert.Equal(61, Level.maxLevel);
	}

	[Fact]
	public void DripNeverRepeatsAndEffectsOffAreSilent()
	{
		SoundEffectsHelper fx = SoundEffectsHelper.Instance;
		Game.Load("level_1-1");
		lines.Clear();
		for (int i = 0; i < 40; i++) fx.MakeDripSound();
		string[] drips = lines.Where(l => l.StartsWith("sound: drip")).ToArray();
		Assert.Equal(40, drips.Length);
		// No drip may repeat the one before it, and the 40 drips use exactly four sounds.
		for (int i = 1; i < drips.Length; i++) Assert.NotEqual(drips[i - 1], drips[i]);
		Assert.Equal(4, drips.Distinct().Count());
		fx.MakeSuccessSound();
		Assert.Equal("sound: success", lines.Last());

		Level.isSoundEffectsOff = true;
		lines.Clear();
		fx.MakeDripSound(); fx.MakeClick(); fx.MakeSuccessSound();
		Assert.Empty(lines);
	}

	[Fact]
	public void AdResultsShowTwoSecondsEach()
	{
		heartScript h = heartScript.hInst;
		string[] fails = { "Ad failed, 1 life added anyway", "Ad failed, 1 life added anyway", "Ad failed, 1 life added anyway", "Ad failed to load" };
		foreach (string text in fails)
		{
			// Each failed ad keeps its text for 2 s, and a state given while it shows changes
			// nothing. The first three failures still add a life; the fourth only reports that
			// loading failed.
			h.LoadState(1);
			Assert.Equal(text, h.loadText.text);
			h.LoadState(0);   // ignored while a result shows
			Assert.Equal(text, h.loadText.text);
			Game.Wait(2.1f);
		}
		foreach (var (state, text) in new[] { (0, "Thank you, lives added!"), (2, "Please watch ad to earn lives"), (4, "Thank you") })
		{
			h.LoadState(state);
			Assert.Equal(text, h.loadText.text);
			Game.Wait(2.1f);
		}

		h.ShowBack();
		Assert.True(h.back.activeSelf);
		Assert.Equal(1f, h.back.GetComponent<CanvasRenderer>().GetAlpha());
		h.HideBack();
		// Hiding fades the backing out: it is still active at 0.4 s and gone by 0.6 s.
		Game.Wait(0.4f);
		Assert.True(h.back.activeSelf);
		Game.Wait(0.2f);
		Assert.False(h.back.activeSelf);
	}
}
