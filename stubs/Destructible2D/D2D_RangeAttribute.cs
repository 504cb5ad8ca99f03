// Stand-in for Destructible 2D's inspector range attribute: it only marks a field's range.
using System;

[AttributeUsage(AttributeTargets.Field)]
public class D2D_RangeAttribute : Attribute
{
    public readonly float Min;
    public readonly float Max;

    public D2D_RangeAttribute(float min, float max)
    {
        Min = min;
        Max = max;
    }
}
