/*
 * Loads tutorial scenes, drives them with timed taps and waits, then checks the hint text, finger
 * markers, swan position and the scene that opens next. Each test waits one second after loading
 * so the scene can settle before any input.
 */
using UnityEngine;
using Xunit;

// Job 8 (tutorials).
public class TutorialTests : Play
{
	[Fact]
	public void TutorialOneCountsOnlyTapsJustBehindTheSwan()
	{
		Game.Load("tutorial_1");
		Game.Wait(1f);
		Assert.True(Shown("Move Finnula by tapping behind her"));
		// Neither tap is taken as a move. The finger hint stays and the swan stays at (-1.5, 0,
		// 0).
		Game.Tap(-2f, 2f);
		Game.Tap(-4f, 0f);
		Game.Wait(1f);
		Assert.NotNull(GameObject.FindWithTag("finger"));
		Assert.Equal(new Vector3(-1.5f, 0, 0), Swan.position);
		// This tap lands just behind the swan, so it counts and removes the finger.
		Game.Tap(-2f, 0f);
		Game.Wait(0.1f);
		Assert.Null(GameObject.FindWithTag("finger"));
		WaitFor("tutorial_2");
	}

	[Fact]
	public void WaterBrakeInTimeGoesOnToTutorialFive()
	{
		Game.Load("tutorial_4");
		Game.Wait(1f);
		Game.Tap(-4f, 0.8f);
		Game.Wait(0.5f);
		Assert.False(GameObject.FindWithTag("finger2") == null);
		// The second tap comes 0.5 s after the first, which counts as in time.
		Game.Tap(3f, 0.8f);
		Game.Wait(0.1f);
		Assert.Equal("perfect\nwell done\n\n", Menu.tutText);
		WaitFor("tutorial_5", 20f);   // once she has stopped past the mark
	}

	[Fact]
	public void SlowWaterBrakeIsTooSlowAndTriesAgain()
	{
		Game.Load("tutorial_4");
		Game.Wait(1f);
		Game.Tap(-4f, 0.8f);
		// A one-second gap instead makes the brake too slow.
		Game.Wait(1f);
		Game.Tap(3f, 0.8f);
		Game.Wait(0.1f);
		Assert.StartsWith("TOO SLOW", Menu.tutText);
		// Waits for the fade to start and then finish, so the hint text is read from the reloaded
		// scene.
		WaitUntil(() => AutoFade.inst.Fading, 20f);
		WaitUntil(() => !AutoFade.inst.Fading);
		Game.Wait(0.1f);
		Assert.StartsWith("To perform a 'Water Brake'", Menu.tutText);   // tutorial_4 again
	}

	[Fact]
	public void TutorialFiveShowsTheSecondFingerAfterTheFirstTap()
	{
		Game.Load("tutorial_5");
		Game.Wait(1f);
		Assert.Null(GameObject.FindWithTag("finger2"));
		Game.Tap(-4.2f, 1.15f);
		// The second finger is still absent at 0.7 s but present by 0.9 s.
		Game.Wait(0.7f);
		Assert.Null(GameObject.FindWithTag("finger2"));
		Game.Wait(0.2f);
		Assert.NotNull(GameObject.FindWithTag("finger2"));
	}

	[Fact]
	public void FinishedTutorialsOpenTheirNextScene()
	{
		foreach (var (tutorial, next) in new[] { ("tutorial_3", "story"), ("tutorial_5", "level_1-11"), ("tutorial_6", "level_2-1"), ("tutorial_7", "level_3-1") })
		{
			// Start runs before every load, so each tutorial begins from a fresh state.
			Start();
			Game.Load(tutorial);
			Game.Wait(1f);
			CatchAll();
			WaitFor(next);
		}
		Start();
		Game.Load("tutorial_3");
		Game.Wait(1f);
		CatchAll();
		WaitFor("story");
		Assert.Equal(4, levelScript.storyCounter);
	}
}
