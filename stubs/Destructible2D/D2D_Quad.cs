// Stand-in for Destructible 2D's pixel point and quad, as the quad fracturer uses them.
using UnityEngine;

public struct D2D_Point
{
    public int x;
    public int y;

    public D2D_Point(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
}

public class D2D_Quad
{
    public D2D_Point BL, BR, TL, TR;

    // The quad's area (BL, BR, TR, TL in turn), for ranking quads.
    public int Size
    {
        get
        {
            int twice = Cross(BL, BR) + Cross(BR, TR) + Cross(TR, TL) + Cross(TL, BL);
            return System.Math.Abs(twice) / 2;
        }
    }

    // Halves the quad across its longer side; the cut sits at the middle moved by a random
    // fraction of the side of up to irregularity, and runs straight across so the halves tile it.
    public void Split(ref D2D_Quad a, ref D2D_Quad b, float irregularity)
    {
        float f = 0.5f + Random.Range(-irregularity, irregularity);
        a = new D2D_Quad();
        b = new D2D_Quad();
        if (LengthSq(BL, BR) >= LengthSq(BL, TL))
        {
            // Wider than tall: cut from the bottom edge to the top edge.
            D2D_Point bottom = Along(BL, BR, f), top = Along(TL, TR, f);
            a.BL = BL; a.BR = bottom; a.TL = TL; a.TR = top;
            b.BL = bottom; b.BR = BR; b.TL = top; b.TR = TR;
        }
        else
        {
            // Taller than wide: cut from the left edge to the right edge.
            D2D_Point left = Along(BL, TL, f), right = Along(BR, TR, f);
            a.BL = BL; a.BR = BR; a.TL = left; a.TR = right;
            b.BL = left; b.BR = right; b.TL = TL; b.TR = TR;
        }
    }

    private static int Cross(D2D_Point p, D2D_Point q)
    {
        return p.x * q.y - q.x * p.y;
    }

    private static int LengthSq(D2D_Point p, D2D_Point q)
    {
        return (q.x - p.x) * (q.x - p.x) + (q.y - p.y) * (q.y - p.y);
    }

    // The whole-pixel point at fraction f from p to q.
    private static D2D_Point Along(D2D_Point p, D2D_Point q, float f)
    {
        return new D2D_Point(p.x + Mathf.RoundToInt((q.x - p.x) * f), p.y + Mathf.RoundToInt((q.y - p.y) * f));
    }
}
