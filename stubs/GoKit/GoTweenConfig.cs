// Stand-in for the GoKit tween library: the tween settings the scripts chain.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoTweenConfig
{
    // Each property, given the transform when the tween starts, reads its start value and returns
    // the setter for an eased time t (t = 1 sets the exact end value).
    internal readonly List<Func<Transform, Action<float>>> properties = new List<Func<Transform, Action<float>>>();
    internal GoEaseType easeType = GoEaseType.Linear;

    // Moves the world position along the spline (offset by the start position when relative).
    public GoTweenConfig positionPath(GoSpline spline, bool isRelative = false,
        GoLookAtType lookAtType = GoLookAtType.None, Transform lookTarget = null)
    {
        properties.Add(tr =>
        {
            Vector3 offset = isRelative ? tr.position : Vector3.zero;
            return t => tr.position = spline.getPoint(t) + offset;
        });
        return this;
    }

    public GoTweenConfig localPosition(Vector3 end, bool isRelative = false)
    {
        properties.Add(tr =>
        {
            Vector3 from = tr.localPosition, to = isRelative ? from + end : end;
            return t => tr.localPosition = Lerp(from, to, t);
        });
        return this;
    }

    // Relative adds the given angles to the start angles.
    public GoTweenConfig localEulerAngles(Vector3 end, bool isRelative = false)
    {
        properties.Add(tr =>
        {
            Vector3 from = tr.localEulerAngles, to = isRelative ? from + end : end;
            return t => tr.localEulerAngles = Lerp(from, to, t);
        });
        return this;
    }

    public GoTweenConfig scale(Vector3 end, bool isRelative = false)
    {
        properties.Add(tr =>
        {
            Vector3 from = tr.localScale, to = isRelative ? from + end : end;
            return t => tr.localScale = Lerp(from, to, t);
        });
        return this;
    }

    public GoTweenConfig setEaseType(GoEaseType type)
    {
        easeType = type;
        return this;
    }

    internal static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return t >= 1f ? b : a + (b - a) * t;
    }
}
