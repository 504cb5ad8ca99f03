/*
 * Checks water currents, breakable ice and moving scenery by starting levels, placing the swan or
 * objects, and timing what follows with Game.Wait. Ice finds the ice by tag, so it reads null once
 * the ice is destroyed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Job 7 (currents, ice and scenery).
public class SceneryTests : Play
{
	static GameObject Ice => GameObject.FindWithTag("ice1");

	[Fact]
	public void FastHitBreaksIceAndFreesItsRock()
	{
		StartPlay("level_3-1");
		rockScript held = Component<rockScript>();
		// The piece's rotation is kept so the test can show later that it turned.
		Quaternion piece = Component<rotateScript>().transform.rotation;
		// A 1 s push is fast enough to break the ice. One second later the ice is gone, and by 3 s
		// the rock it held rests at finishPos.
		Push(1f);
		Assert.True(Menu.isBroken1);
		Game.Wait(1f);
		Assert.Null(Ice);
		Game.Wait(2f);
		Assert.Equal(held.finishPos, held.transform.position);
		Game.Wait(2.5f);
		Assert.Equal(held.finishPos, held.transform.position);   // it moves once
		Assert.NotEqual(piece.eulerAngles, Component<rotateScript>().transform.rotation.eulerAngles);
	}

	[Fact]
	public void SlowTouchLeavesIceWhole()
	{
		StartPlay("level_3-1");
		Swan.position = new Vector3(-4.4f, 0, 0);
		// The tap left of her sends her right, slowly enough that she reaches the ice within 2 s
		// without breaking it.
		Game.Tap(-5.9f, 0);
		Game.Wait(2f);
		Assert.True(Swan.position.x > -2.4f);   // she reached the ice
		Assert.False(Menu.isBroken1);
		Assert.NotNull(Ice);
	}

	[Fact]
	public void CurrentPushesTheSwanLeavesAndIce()
	{
		StartPlay("level_2-1");
		// Placed in the current, the swan must drift past x -2.6 within a second without any tap.
		Swan.position = new Vector3(-3, 1.8f, 0);
		Game.Wait(1f);
		Assert.True(Swan.position.x > -2.6f);
		leafScript leaf = Component<leafScript>();
		Vector3 at = leaf.transform.position;
		Game.Wait(0.2f);
		Assert.NotEqual(at.x, leaf.transform.position.x);   // along the current, not down
		Assert.Equal(at.y, leaf.transform.position.y);

		Start();
		StartPlay("level_3-7");   // ice in a current pushing right
		float x = Ice.transform.position.x;
		goalScript mover = Component<goalScript>();
		mover.isStat = false;   // a wandering cygnet, at rest: its own pushes are up and down
		mover.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		// The start position is taken after the velocity is zeroed, so the gain of more than 0.02
		// in half a second comes from the current.
		float mx = mover.transform.position.x;
		Game.Wait(0.5f);
		Assert.True(mover.transform.position.x > mx + 0.02f);
		Game.Wait(0.5f);
		Assert.True(Ice.transform.position.x > x + 0.1f);
	}

	[Fact]
	public void StoppingCurrentSwitchesOffAndOn()
	{
		Game.Load("level_2-10");   // stop time 3 s, stop count 1
		Game.Wait(0.05f);
		// This is read 0.05 s after loading, before play starts.
		Assert.Equal(2, Component<leafScript>().curNum);   // the first leaf has its current's number too
		StartPlay("level_2-10");
		BoxCollider2D box = GameObject.FindWithTag("current2").GetComponent<BoxCollider2D>();
		// The current's collider and flag start on, are off by 0.6 s, back on by 3.4 s and off
		// again by 6.9 s.
		Assert.True(box.enabled && Menu.isCur2Move);
		Game.Wait(0.6f);
		Assert.False(box.enabled || Menu.isCur2Move);
		Game.Wait(2.8f);
		Assert.True(box.enabled && Menu.isCur2Move);
		Game.Wait(3.5f);
		Assert.False(box.enabled);
	}

	[Fact]
	public void BubblesRiseFishWanderRocksGoBackAndForth()
	{
		Game.Load("level_1-4");
		Game.Wait(0.2f);
		bubbleScript bubble = Component<bubbleScript>();
		Assert.True(bubble.transform.position.y < 6);
		GameObject fish = Component<fishScript>().gameObject;
		Vector3 fishAt = fish.transform.position;
		Game.Wait(1.5f);
		Assert.Null(Component<bubbleScript>());
		Assert.NotEqual(fishAt, fish.transform.position);

		Transform rock = Component<rockScript>().transform;
		// Counting from the load, 0.2 + 1.5 + 1.3 s make the 3 s noted below, and 3 s more bring
		// the rock to the other end.
		Game.Wait(1.3f);
		Assert.True(rock.position.x > 1.9f);   // the far end after 3 s
		Game.Wait(3f);
		Assert.True(rock.position.x < -1.9f);  // and back
	}
}
