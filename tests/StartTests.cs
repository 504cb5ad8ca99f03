/*
 * Covers start-up and two helpers: the logo fading into story or menu, the camera rect that keeps
 * a 4:3 view, the splash particle's lifetime, and quad fracturing of a sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Job 1 (start-up), 14 (splash) and 15 (fracture).
public class StartTests : Play
{
	[Fact]
	public void LogoFadesToStoryForNewPlayerAndMenuForReturning()
	{
		Game.Wait(6f);
		AutoFade.inst.LoadLevel("menu", 2, 2, Color.black);  // asked during the fade: dropped
		Game.Wait(0.9f);
		Assert.Equal("logo", Scene);
		Game.Wait(0.3f);
		Assert.Equal("story", Scene);
		Game.Wait(1.5f);
		Assert.Equal("story", Scene);

		SaveData.scoreLevel = 3;
		SaveLoad.Save();
		Start();
		WaitFor("menu", 8f);
	}

	[Fact]
	public void ScreenSizeKeepsFourThreeWithBars()
	{
		// At 1920 by 1080, a 4:3 view is 1440 wide, which is 0.75 of the width, leaving bars of
		// 0.125 on each side. At 1080 by 1920 it is 810 high, 0.421875 of the height, with
		// 0.2890625 above and below.
		foreach (var (w, h, rect) in new[] { (1024, 768, new Rect(0, 0, 1, 1)), (1920, 1080, new Rect(0.125f, 0, 0.75f, 1)), (1080, 1920, new Rect(0, 0.2890625f, 1, 0.421875f)) })
		{
			Start(w, h);
			Game.Wait(0.1f);
			Rect r = Component<Camera>().rect;
			Assert.Equal(rect.x, r.x, 3); Assert.Equal(rect.y, r.y, 3);
			Assert.Equal(rect.width, r.width, 3); Assert.Equal(rect.height, r.height, 3);
		}
	}

	[Fact]
	public void SplashIsRemovedAfterItsLifetime()
	{
		SpecialEffectsHelper.Instance.Splash(new Vector2(1, 2));
		ParticleSystem p = Splash();
		Assert.Equal(new Vector3(1, 2, 0), p.transform.position);
		Game.Wait(p.startLifetime + 0.1f);
		Assert.Null(Splash());
	}

	static ParticleSystem Splash() => Component<ParticleSystem>();

	[Fact]
	public void QuadFractureCoversTheSprite()
	{
		D2D_QuadFracturer f = new GameObject("sprite").AddComponent<D2D_QuadFracturer>();
		f.Count = 3;
		List<D2D_SplitGroup> groups = f.Fracture(64, 32);
		Assert.Equal(4, groups.Count);
		long twice = 0;
		foreach (D2D_SplitGroup g in groups)
		{
			Assert.Equal(2, g.Triangles.Count);
			foreach (D2D_Point[] t in g.Triangles)
				twice += System.Math.Abs((t[1].x - t[0].x) * (t[2].y - t[0].y) - (t[2].x - t[0].x) * (t[1].y - t[0].y));
		}
		// Each cross product is twice a triangle's area, so the eight triangles must sum to twice
		// the 63 by 31 rectangle between the corner pixels.
		Assert.Equal(63 * 31 * 2, twice);
	}
}
