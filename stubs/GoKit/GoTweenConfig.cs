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

    public GoTweenConfig localPosition(Vector3 end, bool isRelative = false) =>
        Vector(tr => tr.localPosition, (tr, v) => tr.localPosition = v, end, isRelative);

    // Relative adds the given angles to the start angles.
    public GoTweenConfig localEulerAngles(Vector3 end, bool isRelative = false) =>
        Vector(tr => tr.localEulerAngles, (tr, v) => tr.localEulerAngles = v, end, isRelative);

    public GoTweenConfig scale(Vector3 end, bool isRelative = false) =>
        Vector(tr => tr.localScale, (tr, v) => tr.localScale = v, end, isRelative);

    // A vector property eased from its start value to end (start + end when relative).
    GoTweenConfig Vector(Func<Transform, Vector3> get, Action<Transform, Vector3> set, Vector3 end, bool isRelative)
    {
        properties.Add(tr =>
        {
            Vector3 from = get(tr), to = isRelative ? from + end : end;
            return t => set(tr, Lerp(from, to, t));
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
