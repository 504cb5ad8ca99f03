// Stand-in for the GoKit tween library: the ease types the scripts name and the look-at option.
using System;

public enum GoEaseType
{
    Linear,
    SineOut,
    SineInOut,
    QuartOut,
    CircInOut,
    ExpoIn
}

public enum GoLookAtType
{
    None
}

// The usual (Penner) curves, mapping time 0..1 to progress 0..1.
internal static class GoEase
{
    public static float Apply(GoEaseType type, float t)
    {
        double x = t;
        switch (type)
        {
            case GoEaseType.SineOut:
                return (float)Math.Sin(x * Math.PI / 2);
            case GoEaseType.SineInOut:
                return (float)(-0.5 * (Math.Cos(Math.PI * x) - 1));
            case GoEaseType.QuartOut:
                return (float)(1 - Math.Pow(1 - x, 4));
            case GoEaseType.CircInOut:
                return x < 0.5
                    ? (float)((1 - Math.Sqrt(1 - 4 * x * x)) / 2)
                    : (float)((Math.Sqrt(1 - Math.Pow(2 - 2 * x, 2)) + 1) / 2);
            case GoEaseType.ExpoIn:
                return x <= 0 ? 0f : (float)Math.Pow(2, 10 * (x - 1));
            default:
                return t;
        }
    }
}
