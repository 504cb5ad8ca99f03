/*
 * Plays ordinary levels end to end through the Play helpers: the level card, catching cygnets,
 * dying, the win screen and its ribbons, and what is written to the save. Many tests preset
 * statics such as Level.bestCounts, inputScript.tapCount or levelScript.isSkip before or right
 * after StartPlay, then finish the level with CatchAll, so the results checked come from that
 * preset state. Calling Start() between loop cases begins each case again and reads back any save
 * that was written.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Job 2 (progress saved) and 6 (a level), with the rules they rest on.
public class LevelTests : Play
{
	[Fact]
	public void LevelCardPlayCatchWinScreenAndNext()
	{
		Game.Load("level_1-1");
		Game.Wait(1f);
		// The card for level 1 is checked first; the tap at (0, -2) then starts play.
		Assert.True(Shown("level 1\n\ncatch at least 1 cygnet\n\nTAP TO PLAY"));
		Assert.True(Shown("LEVEL\nSELECt") && Shown("turn on\nchallenges"));
		Game.Tap(0, -2);
		Game.Wait(0.7f);
		Assert.True(Menu.isLevelPlay);
		// The log is cleared so that the drip found below comes from this push.
		lines.Clear();
		Push(4f);
		Assert.Contains(lines, l => l.StartsWith("sound: drip"));
		Assert.True(playerScript.isOver);
		// Finishing level 1 unlocks level 2 at once, before the win screen shows 3 s later.
		Assert.Equal(2, Level.maxLevel);
		Game.Wait(3f);
		Assert.True(Shown("Well done\nAll cygnets found!\n\nred ribbon earned"));
		Assert.True(Shown("REPLAY") && Shown("NEXT"));
		Press("NEXT");
		WaitFor("level_1-2");
	}

	[Fact]
	public void CaughtCygnetsFollowInAChain()
	{
		StartPlay("level_1-2");
		CatchAll();
		// Once every cygnet is caught, the swan is moved away. After 4 s, cygnet 1 must be within
		// 1 of her and cygnet 2 within 1 of cygnet 1.
		Swan.position = new Vector3(3, -2, 0);
		Game.Wait(4f);
		Transform first = GameObject.FindWithTag("1").transform, second = GameObject.FindWithTag("2").transform;
		Assert.True(Vector3.Distance(first.position, Swan.position) < 1f);
		Assert.True(Vector3.Distance(second.position, first.position) < 1f);
	}

	[Fact]
	public void FinishedLevelIsSavedAndReadBackOnTheNextStart()
	{
		StartPlay("level_1-1");
		Push(4f);
		// The file must exist as soon as the level ends. The restart that follows reads it back
		// into the Level arrays, which are indexed by level number.
		Assert.True(File.Exists(SaveLoad.currentFilePath));
		Start();
		Assert.Equal(2, Level.maxLevel);
		Assert.Equal(1, Level.bestCounts[1]);
		Assert.Equal(1, Level.bestCyg[1]);
		Assert.True(Level.bestTimes[1] > 0);

		// Catching this golden cygnet must set the gold flag and unlock level 16, and both are
		// seen only after the save is read back.
		StartPlay("level_1-15");   // the chapter's golden cygnet
		CatchAll();
		Start();
		Assert.True(Level.isGold1Caught);
		Assert.Equal(16, Level.maxLevel);
	}

	[Fact]
	public void ReplayKeepsChallengesAndLevelSelectOpensTheChapter()
	{
		Game.Load("level_1-2");
		Game.Wait(1f);
		// Challenges are turned on from the card, and REPLAY must keep them on and show the goal
		// of 4 taps again.
		Press("turn on\nchallenges");
		Game.Tap(0, -2);
		Game.Wait(0.7f);
		CatchAll();
		Game.Wait(6f);
		Press("REPLAY");
		Game.Wait(3f);
		Assert.True(levelScript.isChallenge);
		Assert.True(Shown("GOAL\t 4"));

		// level_2-5 belongs to chapter 2, so its level select button opens map page 2.
		OnCard("level_2-5", "LEVEL\nSELECt");
		Assert.Equal("level_select", Scene);
		Assert.Equal(2, inputScript.mapChoice);
	}

	// Loads a level and touches a button of its card.
	static void OnCard(string level, string button)
	{
		Game.Load(level);
		Game.Wait(1f);
		Press(button);
		Game.Wait(0.1f);
	}

	[Fact]
	public void GreenRibbonAgainstGoalAndBest()
	{
		// level 2: a goal of 4 taps
		foreach (var (best, taps, text, on) in new[] {
			(0, 2, "success!\nchallenge beaten by 2 taps", true), (0, 5, "Unsuccessful\nby 1 tap", false),
			(3, 4, "Already earned", true), (3, 2, "Already earned, new record by 2 taps", true),
			(6, 3, "success!\nchallenge beaten by 1 tap", true), (6, 5, "Unsuccessful\nby 1 tap", false) })
		{
			// Each case restarts, presets level 2's best tap count (0 meaning no record), forces
			// the tap count and finishes the level. A best of 6, above the goal of 4, counts as
			// not yet earned, so 3 taps reads as a fresh success.
			Start();
			Level.bestCounts[2] = best;
			StartPlay("level_1-2");
			inputScript.tapCount = taps;
			CatchAll();
			Assert.Equal(text, Menu.greenText);
			Assert.Equal(on, Menu.isGreenActive);
			// With no record, the taps become the best; otherwise the lower value is kept. For
			// example, best 6 with 5 taps misses the goal by 1, yet the best still falls to min(6,
			// 5) = 5.
			Assert.Equal(best == 0 ? taps : System.Math.Min(best, taps), Level.bestCounts[2]);
		}
	}

	[Fact]
	public void BlueRibbonAgainstGoalAndBest()
	{
		// level 2: a goal of 8 seconds
		foreach (var (best, secs, text, on) in new[] {
			(0f, 3f, "success!\nchallenge beaten by 5.0 secs", true), (0f, 9f, "Unsuccessful\ntoo slow by 1.0 secs", false),
			(2f, 3f, "Already earned", true), (4f, 3f, "Already earned, new record by 1.0 secs", true),
			(9f, 3f, "success!\nchallenge beaten by 5.0 secs", true) })
		{
			// Times are checked against a goal of 8 s: 3 s beats it by 8 - 3 = 5.0, and 9 s misses
			// it by 1.0. A best of 9, above the goal, counts as not earned, so a 3 s run is a
			// fresh success.
			Start();
			Level.bestTimes[2] = best;
			StartPlay("level_1-2");
			Menu.challengTime = secs;
			playerScript.isOver = true;   // the clock stops
			CatchAll();
			Assert.Equal(text, Menu.blueText);
			Assert.Equal(on, Menu.isBlueActive);
		}
	}

	[Fact]
	public void ChallengesShowTapsAndTimeAndAllRibbons()
	{
		Game.Load("level_1-2");
		Game.Wait(1f);
		Press("turn on\nchallenges");
		Game.Wait(0.1f);
		// The tab-separated card lists level 2's goals: 4 taps and 8.0 seconds.
		Assert.True(Shown("\tTAPS\tTIME\nGOAL\t 4\t8.0"));
		Game.Tap(0, -2);
		Game.Wait(0.7f);
		Push(1f);
		// After a single push, the counter reads one of the 4 allowed taps.
		Assert.True(Shown("1/4 Taps"));
		CatchAll();
		Game.Wait(4f);
		// With both challenges met, three ribbon objects exist 4 s after the last catch.
		Assert.Equal(3, Engine.Objects.Count(g => g.GetComponent<ribbonScript>() != null));
	}

	[Fact]
	public void DeathWithTooFewCygnetsReloadsAndWithEnoughPasses()
	{
		StartPlay("level_1-2");   // 3 cygnets, at least 1
		// Dying with no cygnet caught, below the minimum of 1, fades out and reloads the same
		// level. Level 3 stays locked, and one failure is counted toward the skip button.
		Swan.position = GameObject.FindWithTag("fail").transform.position;
		Game.Wait(2f);
		Assert.True(AutoFade.inst.Fading);
		Game.Wait(2f);   // the level reloads
		Assert.False(AutoFade.inst.Fading);
		Assert.Equal(2, Level.maxLevel);
		Assert.Equal(1, levelScript.isSkip);

		StartPlay("level_1-2");
		// Touching a goal for 0.1 s catches one cygnet before the swan dies. That meets the
		// minimum, so the level ends as passed, with no fade, and level 3 unlocks.
		Swan.position = GameObject.FindGameObjectsWithTag("goal")[0].transform.position;
		Game.Wait(0.1f);
		Swan.position = GameObject.FindWithTag("fail").transform.position;
		Game.Wait(2f);
		Assert.False(AutoFade.inst.Fading);
		Assert.Equal(3, Level.maxLevel);
		Assert.Contains("1 of 3 cygnets found", Menu.blueText);
		Assert.True(Menu.isLevelOver);
	}

	[Fact]
	public void MoversInTheLevelBoxFailTheLevelOnceAllAre()
	{
		StartPlay("level_3-7");   // 3 movers
		GameObject[] movers = GameObject.FindGameObjectsWithTag("goal");
		// The level has more than one levelBox, and the one right of x 5 is used.
		GameObject box = Engine.Objects.First(g => g.name == "levelBox" && g.transform.position.x > 5);
		// Each mover is dropped into the box in turn. The level fails only after the last one, and
		// bonusNum ends equal to the number of movers.
		for (int i = 0; i < movers.Length; i++)
		{
			Assert.False(playerScript.isDead);
			movers[i].transform.position = box.transform.position;
			Game.Wait(0.1f);
		}
		Assert.True(playerScript.isDead);
		Assert.Equal(movers.Length, Menu.bonusNum);
	}

	[Fact]
	public void SkipAppearsAfterFiveFailures()
	{
		// Five earlier failures are preset directly instead of dying five times.
		levelScript.isSkip = 5;
		Game.Load("level_1-3");
		Game.Wait(1f);
		Assert.True(Shown("SKIP"));
		Press("SKIP");
		WaitFor("level_1-4");
	}

	[Fact]
	public void NextGoesThroughStoryPagesAndTheBossQuota()
	{
		// Each pair maps a level number to the story page that NEXT leads to. The scene name
		// assumes 20 levels per chapter: level 24 gives chapter 1 + 23 / 20 = 2 and number 1 + 23
		// % 20 = 4, so level_2-4.
		foreach (var (level, counter) in new[] { (5, 5), (10, 6), (15, 7), (24, 10), (29, 11), (35, 12), (45, 15), (53, 16) })
		{
			Start();
			Reached(61);
			OnCard("level_" + (1 + (level - 1) / 20) + "-" + (1 + (level - 1) % 20), "NEXT");
			WaitFor("story");
			Assert.Equal(counter, levelScript.storyCounter);
		}

		Start();
		Reached(61);
		// With too few cygnets for the boss, NEXT from level 19 opens level select on page 1
		// instead of the story.
		OnCard("level_1-19", "NEXT");
		Assert.Equal("level_select", Scene);
		Assert.Equal(1, inputScript.mapChoice);

		Start();
		Reached(61);
		// Three cygnets in each of levels 1 to 19 give 19 × 3 = 57, which meets the quota, so the
		// same NEXT now opens story page 8.
		for (int i = 1; i <= 19; i++) Level.bestCyg[i] = 3;   // 57 cygnets
		OnCard("level_1-19", "NEXT");
		WaitFor("story");
		Assert.Equal(8, levelScript.storyCounter);
	}

	[Fact]
	public void BossQuotaOnTheWinScreen()
	{
		StartPlay("level_1-19");
		CatchAll();
		Game.Wait(4f);
		// Catching all of level 19 on its own stays below the quota, so the win screen says how
		// many more are needed.
		Assert.True(Shown(" more\ncygnets needed"));
	}

	[Fact]
	public void EverySeventhLevelStartOpensAnAd()
	{
		Reached(30);
		// Six level starts, then a menu start that takes one back, leave the count at 5. level_1-7
		// makes it 6 with no ad, and level_1-8 makes it 7, which opens the ad.
		for (int i = 1; i <= 6; i++) Game.Load("level_1-" + i);
		Game.Load("menu");   // a menu start takes one back
		Game.Load("level_1-7");
		Assert.DoesNotContain("ad: show", lines);
		Game.Load("level_1-8");
		Assert.Contains("ad: show", lines);
		Assert.Equal("Thank you", heartScript.hInst.loadText.text);
	}
}
