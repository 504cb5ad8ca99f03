/*
 * Drives the boss and bonus levels through the Play base class. Each test starts a level, places
 * the swan or the boss, advances the game with Game.Wait, and then checks spawned hazards, boss
 * health, story progress and saved results. Spawned finds live copies of a prefab by the "(Clone)"
 * suffix that Unity gives instantiated objects. Plain clears the moving flag on the prefabs, so it
 * is called right after StartPlay and before the first wait.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Job 9 (boss levels) and 10 (bonus levels).
public class BossTests : Play
{
	/// <summary>
	/// The whole name must equal the prefab name plus "(Clone)", so a prefab whose name only starts
	/// the same way is not matched.
	/// </summary>
	static shrinkScript[] Spawned(string name) => Engine.Objects.Where(g => g.name == name + "(Clone)").Select(g => g.GetComponent<shrinkScript>()).ToArray();

	// Prefabs with no moving flag of their own: each copy gets its flag when spawned.
	static void Plain(params GameObject[] prefabs)
	{
		foreach (GameObject p in prefabs) p.GetComponent<shrinkScript>().isObMovingUp = false;
	}

	[Fact]
	public void FirstBossRocksAndPlantsUntilTheBrotherIsBack()
	{
		StartPlay("level_1-20");
		Plain(Menu.rock4, Menu.plant1, Menu.plant2);
		// Both outcomes pass: the level's title text is still showing, or play has already begun.
		Assert.True(Shown("CATCH AODH!") || Menu.isLevelPlay);
		Swan.position = new Vector3(-4.5f, 2.3f, 0);   // out of the rocks' way
		Game.Wait(0.6f);
		// Single fails unless exactly one rock of either kind exists 0.6 s after the start.
		shrinkScript first = Spawned("rock1").Concat(Spawned("rock4")).Single();
		Vector3 at = first.transform.position;
		Assert.InRange(at.x, 6f, 7f);
		Game.Wait(5f);
		shrinkScript second = Spawned("rock1").Concat(Spawned("rock4")).Single(r => r != first);
		// The product of the two y values is zero or below only when the rocks sit on opposite
		// sides of y 0, or one sits on it.
		Assert.True(at.y * second.transform.position.y <= 0);   // top and bottom in turn
		Assert.True(first.transform.position.x < at.x - 5f);    // moving left
		shrinkScript plant = Spawned("plant1").Concat(Spawned("plant2")).Single();
		Vector3 from = plant.transform.position;
		Game.Wait(10f);
		// A destroyed Unity object compares false, so this checks that the first rock was removed
		// 15.6 s after the start.
		Assert.False(first);   // gone past x -8
		Assert.True(second.transform.position.x < 0 && plant.transform.position.x < from.x - 5f);
		Assert.False(levelScript.isMazeBeaten);
		// The boss stage must end within 40 more seconds. After that, over 5.5 s, longer than the
		// 5 s between the first two rocks, the rock count must not grow and the scene must stay
		// the same.
		WaitUntil(() => levelScript.isMazeBeaten, 40f);
		int rocks = Spawned("rock1").Length + Spawned("rock4").Length;
		Game.Wait(5.5f);
		Assert.True(Spawned("rock1").Length + Spawned("rock4").Length <= rocks);
		Assert.Equal("level_1-20", Scene);
	}

	[Fact]
	public void SecondBossSpawnsEveryFourAndAHalfSeconds()
	{
		StartPlay("level_2-20");
		Plain(Menu.rock2, Menu.rock3);
		Swan.position = new Vector3(-4.5f, 3.3f, 0);
		Game.Wait(10.2f);
		shrinkScript[] rocks = Spawned("rock2").Concat(Spawned("rock3")).ToArray();
		// Spawning every 4.5 s from the start gives rocks at 0, 4.5 and 9 s, so three exist at
		// 10.2 s, and the first two have had time to pass x 2.
		Assert.Equal(3, rocks.Length);
		Assert.Equal(2, rocks.Count(r => r.transform.position.x < 2f));   // the first one moves too
	}

	[Fact]
	public void BlackSwanLosesALifeAHitAndSinksAtNone()
	{
		StartPlay("level_3-20");
		GameObject boss = GameObject.FindWithTag("boss");
		bossScript b = boss.GetComponent<bossScript>();
		// The boss is dropped onto this fail rock above y 2 for every hit.
		GameObject rock = GameObject.FindGameObjectsWithTag("fail").First(g => g.transform.position.y > 2);
		for (int hit = 1; hit <= 6; hit++)
		{
			// Each hit lasts 0.1 s on the rock. The boss is then moved away and stopped, so it
			// cannot touch the rock again during the 1 s wait.
			boss.transform.position = rock.transform.position;
			Game.Wait(0.1f);
			boss.transform.position = new Vector3(4, -3, 0);
			boss.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			if (hit == 1) Assert.Equal(Color.red, b.bossBody.GetComponent<Renderer>().material.color);
			Game.Wait(1f);
			// The health bar's y scale counts the lives left, 6 minus the hits so far, compared to
			// one decimal place. After the sixth hit, only the story counter and scene are
			// checked.
			if (hit < 6) Assert.Equal(6 - hit, b.bossHealth.transform.localScale.y, 1);
		}
		Assert.Equal(18, levelScript.storyCounter);
		WaitFor("story");
	}

	[Fact]
	public void TouchingTheBlackSwanKillsAndReloads()
	{
		StartPlay("level_3-20");
		Vector3 at = GameObject.FindWithTag("boss").transform.position;
		Game.Wait(1f);
		// The boss must have moved on its own within the first second before the swan is placed on
		// it.
		Assert.NotEqual(at, GameObject.FindWithTag("boss").transform.position);   // it lunged
		Swan.position = GameObject.FindWithTag("boss").transform.position;
		Game.Wait(2f);
		Assert.True(playerScript.isDead);
		Assert.True(AutoFade.inst.Fading);
	}

	[Fact]
	public void BonusRipplePushesBothSwansAndAllCygnetsEndIt()
	{
		Reached(61);
		StartPlay("bonus_5");
		GameObject[] swans = GameObject.FindGameObjectsWithTag("Player");
		Vector3 a = swans[0].transform.position, b = swans[1].transform.position;
		// The tap lands left of the swans, and within a second each swan must be pushed to a
		// larger x.
		Game.Tap(-4f, -0.75f);
		Game.Wait(1f);
		Assert.True(swans[0].transform.position.x > a.x && swans[1].transform.position.x > b.x);
		CatchAll();
		Assert.True(Menu.bonOver);
		Assert.True(Menu.isLevelOver);
		// The save is read back here, so the 18 at index 65 can only come from the file written
		// when the bonus level ended.
		Start();   // saved
		Assert.Equal(18, Level.bestCyg[65]);
	}
}
