// Stand-in for Destructible 2D's split builder: collects the triangle groups a fracturer makes.
using System.Collections.Generic;

public static class D2D_SplitBuilder
{
    private static List<D2D_SplitGroup> groups = new List<D2D_SplitGroup>();

    public static D2D_SplitGroup CreateGroup()
    {
        var group = new D2D_SplitGroup();
        groups.Add(group);
        return group;
    }

    internal static void Begin()
    {
        groups = new List<D2D_SplitGroup>();
    }

    internal static List<D2D_SplitGroup> End()
    {
        var built = groups;
        groups = new List<D2D_SplitGroup>();
        return built;
    }
}

// One piece of the fractured sprite, as triangles of pixel points.
public class D2D_SplitGroup
{
    public readonly List<D2D_Point[]> Triangles = new List<D2D_Point[]>();

    public void AddTriangle(D2D_Point a, D2D_Point b, D2D_Point c)
    {
        Triangles.Add(new[] { a, b, c });
    }
}
