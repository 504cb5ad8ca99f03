using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fractures the sprite into Count + 1 quads by repeatedly halving the largest one, then adds each
/// quad to the split builder as two triangles.
/// </summary>
[AddComponentMenu("Destructible 2D/D2D Quad Fracturer")]
public class D2D_QuadFracturer : D2D_Fracturer
{
	/// <summary>How irregular do the quads make the shapes?</summary>
	[D2D_Range(0.0f, 0.5f)]
	public float Irregularity = 0.25f; // 0 = square, 0.5f = all over the place

	// Stores all quads in this shattered object
	private static List<D2D_Quad> quads = new List<D2D_Quad>();

	protected override void DoFracture()
	{
		D2D_Quad quad = new D2D_Quad();

		// Corners are inclusive pixel indices, so the right and top edges sit at width - 1 and
		// height - 1.
		quad.BL = new D2D_Point(       0,          0);
		quad.BR = new D2D_Point(width - 1,          0);
		quad.TL = new D2D_Point(       0, height - 1);
		quad.TR = new D2D_Point(width - 1, height - 1);

		// The list is static and shared by every instance, so it is cleared here to drop the quads
		// from the previous fracture.
		quads.Clear();

		quads.Add(quad);

		// Determine how many times we need to split up the quads
		for (var i = 0; i < Count; i++)
		{
			// Each split swaps one quad for two, so Count 3 gives 4 pieces.
			SplitLargest();
		}

		// For each quad, split it and add it to the split builder
		for (var i = 0; i < quads.Count; i++)
		{
			var q      = quads[i];
			var slices = D2D_SplitBuilder.CreateGroup();

			// These two triangles share the BR-TL diagonal and together cover the whole quad.
			slices.AddTriangle(q.BL, q.BR, q.TL);
			slices.AddTriangle(q.TR, q.TL, q.BR);
		}
	}

	private void SplitLargest()
	{
		// Find the biggest quad
		var index   = 0;
		var biggest = 0;

		for (var i = 0; i < quads.Count; i++)
		{
			var q = quads[i];

			// Strict comparison keeps the earliest quad on ties. If every Size is 0, index stays
			// 0.
			if (q.Size > biggest)
			{
				index = i;
				biggest = q.Size;
			}
		}

		var sourceQuad = quads[index];

		D2D_Quad quadA = null;
		D2D_Quad quadB = null;

		sourceQuad.Split(ref quadA, ref quadB, Irregularity);

		quads.Remove(sourceQuad);
		quads.Add(quadA);
		quads.Add(quadB);
	}
}
