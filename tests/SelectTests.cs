/*
 * Tests level select: tapping a page's left or right edge moves between chapters, tapping its
 * middle zooms into the tiles, and which tiles open depends on max level, cygnets and ribbons.
 * Each test sets progress through Reached and the level's best arrays, loads level_select, taps
 * world points, and checks the drawn labels, the inputScript statics and the tiles. Calling Start
 * inside a test restarts the game in the same data folder, so the next load uses the progress set
 * after it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Job 5 (level select) and the unlock rules it rests on.
public class SelectTests : Play
{
	/// <summary>
	/// First throws when no live tile has that number, so a missing tile fails the test here.
	/// </summary>
	static selectScript Tile(int n) => Engine.Objects.Select(g => g.GetComponent<selectScript>()).First(s => s != null && s.number == n);

	[Fact]
	public void PagesSlideZoomInAndOpenATile()
	{
		Reached(25);
		inputScript.mapChoice = 2;
		Game.Load("level_select");
		Game.Wait(0.5f);
		Assert.True(Shown("2. straits of moyle") && Shown("Tap painting to choose chapter"));
		// Taps are in world units, and 4.5 lies within the camera's default half height of 5, so
		// these taps land on the page edges.
		Game.Tap(4.5f, 0);   // right edge: the next page
		Game.Wait(1.6f);
		Assert.Equal(3, inputScript.mapChoice);
		Assert.True(Shown("3. inish glora") && Shown("Beat Chapter 2 to play"));
		Game.Tap(-4.5f, 0);
		Game.Wait(1.6f);
		Assert.Equal(2, inputScript.mapChoice);

		Game.Tap(0, 0);   // the middle: into the tiles
		Game.Wait(1.6f);
		Assert.True(inputScript.isMapZoomed);
		Assert.Equal("0/210", Component<mapScript>().cygText.text);
		Game.Tap(0, 3);   // the top band: back out
		Game.Wait(1.6f);
		Assert.False(inputScript.isMapZoomed);

		Game.Tap(0, 0);
		Game.Wait(1.6f);
		selectScript t22 = Tile(22), t26 = Tile(26);
		Assert.True(t22.isOk);
		Assert.False(t26.isOk);
		// The tile stays closed because its number is above the reached max level of 25.
		Game.Tap(t26.transform.position.x, t26.transform.position.y);   // locked: nothing
		Game.Wait(0.5f);
		Assert.False(inputScript.isChoice);
		Game.Tap(t22.transform.position.x, t22.transform.position.y);
		Game.Wait(0.2f);
		Assert.True(Tile(23).transform.localScale.x < 1);   // the others shrink away
		WaitFor("level_2-2");
	}

	[Fact]
	public void EdgesOfTheFirstAndLastPagesGoBackToTheMenu()
	{
		Reached(5);
		Game.Load("level_select");
		Game.Wait(0.5f);
		Game.Tap(-4.5f, 0);
		WaitFor("menu");
		inputScript.mapChoice = 4;
		Game.Load("level_select");
		Game.Wait(0.5f);
		Assert.True(Shown("4. bonus chapter") && Shown("Collect ribbons to unlock levels"));
		Game.Tap(4.5f, 0);
		WaitFor("menu");
	}

	[Fact]
	public void TilesOpenByMaxLevelCygnetsAndRibbons()
	{
		Reached(60);
		Game.Load("level_select");
		Assert.True(Tile(19).isOk && Tile(41).isOk && Tile(59).isOk);
		Assert.False(Tile(20).isOk || Tile(40).isOk || Tile(60).isOk || Tile(61).isOk);
		Game.Tap(0, 0);
		Game.Wait(1.6f);
		Assert.True(Shown("40 more cygnets\nrequired"));

		// 39 cygnets and the first golden one: 43, enough for tile 20 only
		Start();
		Reached(60);
		for (int i = 1; i <= 13; i++) Level.bestCyg[i] = 3;
		Level.isGold1Caught = true;
		Game.Load("level_select");
		Assert.True(Tile(20).isOk);
		Assert.False(Tile(40).isOk);

		// ribbons: 10 levels with all three = 30, enough for tile 61 only
		AllRibbons(10, 10);
		// Tile 11 stays shut although the ribbons are there, because the max level is only 10.
		Assert.False(Tile(11).isOk);
		Assert.True(Tile(61).isOk);
		Assert.False(Tile(62).isOk);
		Game.Tap(0, 0);
		Game.Wait(1.6f);
		Assert.True(Shown("10 more ribbons\nrequired"));

		// 72 ribbons open the last bonus tile, which then shows its own ribbon
		AllRibbons(61, 24);
		// Twenty-four levels with all three ribbons each give 24 × 3 = 72.
		Assert.True(Tile(65).isOk);
		Game.Tap(0, 0);
		Game.Wait(2.5f);
		Assert.False(Tile(65).transform.Find("ribbon_red").gameObject.activeSelf);
	}

	// A fresh start with every ribbon of the first levels, on the bonus page of level select.
	void AllRibbons(int maxLevel, int levels)
	{
		Start();
		Reached(maxLevel);
		for (int i = 1; i <= levels; i++)
		{
			// Setting each best to the level's own target (cygnets, tap count, time) earns that
			// level all three ribbons.
			Level.bestCyg[i] = Level.allCyg[i];
			Level.bestCounts[i] = Level.tapCounts[i];
			Level.bestTimes[i] = Level.levelTimes[i];
		}
		inputScript.mapChoice = 4;
		Game.Load("level_select");
	}

	[Fact]
	public void OpenTileShowsItsRibbonsAndBest()
	{
		Reached(5);
		Level.bestCyg[2] = 3; Level.bestCounts[2] = 9; Level.bestTimes[2] = 5f;
		Game.Load("level_select");
		Game.Tap(0, 0);
		Game.Wait(2.5f);
		Transform t2 = Tile(2).transform;
		Assert.True(t2.Find("ribbon_red").gameObject.activeSelf);
		Assert.False(t2.Find("ribbon_green").gameObject.activeSelf);
		Assert.True(t2.Find("ribbon_blue").gameObject.activeSelf);
		Assert.True(Shown("3/3"));
	}

	[Fact]
	public void BossAndChapterTilesGoThroughStoryAndTutorials()
	{
		// Each case gives the max level reached, the tile to tap and the scene it should open.
		// Tile 21 opens tutorial_6 at max level 21 but goes straight to level_2-1 at 22.
		foreach (var (max, tile, scene) in new[] { (21, 21, "tutorial_6"), (22, 21, "level_2-1"), (41, 41, "tutorial_7"), (61, 20, "story") })
		{
			Start();
			Reached(max);
			// Nineteen levels with three cygnets each give 57, more than the 43 that opened tile
			// 20 in the test above.
			for (int i = 1; i <= 19; i++) Level.bestCyg[i] = 3;
			// This picks the page holding the tile. Tile 21 gives 1 + 20/20 = 2, tile 41 gives 3,
			// and tile 20 gives 1 + 19/20 = 1 with integer division.
			inputScript.mapChoice = 1 + (tile - 1) / 20;
			Game.Load("level_select");
			Game.Tap(0, 0);
			Game.Wait(1.6f);
			Vector3 p = Tile(tile).transform.position;
			Game.Tap(p.x, p.y);
			WaitFor(scene);
		}
		Assert.Equal(8, levelScript.storyCounter);
	}
}
