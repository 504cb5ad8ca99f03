// Stand-in for the GoKit tween library: a path through its nodes in order, straight between them,
// travelled evenly by length (forceStraightLinePath changes nothing here).
using System.Collections.Generic;
using UnityEngine;

public class GoSpline
{
    private readonly List<Vector3> nodes;

    public GoSpline(List<Vector3> nodes, bool forceStraightLinePath = false)
    {
        this.nodes = new List<Vector3>(nodes);
    }

    // The point at fraction t (0 to 1) of the path's length; t >= 1 is the last node exactly.
    internal Vector3 getPoint(float t)
    {
        if (nodes.Count == 0)
            return Vector3.zero;
        if (t >= 1f)
            return nodes[nodes.Count - 1];
        float total = 0f;
        for (int i = 1; i < nodes.Count; i++)
            total += (nodes[i] - nodes[i - 1]).magnitude;
        float left = total * Mathf.Max(t, 0f);
        for (int i = 1; i < nodes.Count; i++)
        {
            float length = (nodes[i] - nodes[i - 1]).magnitude;
            if (left <= length && length > 0f)
                return GoTweenConfig.Lerp(nodes[i - 1], nodes[i], left / length);
            left -= length;
        }
        return nodes[nodes.Count - 1];
    }
}
