/*
 * Holds a float kept within a min..max range whenever it is assigned through its properties, with
 * the private fields serialized by Unity. The + and - operators return clamped copies and leave
 * the operand unchanged.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;
// Here we define the objects that we want to have serialized.

[System.Serializable]
public class LimitedFloat
{
    [SerializeField]
    private float min;

    public float Min
    {
        get { return min; }
        set { min = value; }
    }

    [SerializeField]
    private float max;

    public float Max
    {
        get { return max; }
        // Max can't drop below the current min: with min 0, setting -5 stores 0. Setting Min
        // doesn't re-clamp max or current.
        set { max = Mathf.Clamp(value, min, float.MaxValue); }
    }


    [SerializeField]
    private float current;

    public float Current
    {
        get { return current; }
        set { current = Mathf.Clamp(value, min, max); }
    }

    /// <summary>
    /// The constructors store their arguments directly without clamping, so an out-of-range start
    /// value stays until Current is next assigned.
    /// </summary>
    public LimitedFloat(float argStartValue)
    {
        current = argStartValue;
        min = float.MinValue;
        max = float.MaxValue;
    }

    public LimitedFloat(float argStartValue, float argMin, float argMax)
    {
        current = argStartValue;
        min = argMin;
        max = argMax;
    }

    public LimitedFloat(LimitedFloat argCopy)
    {
        min = argCopy.Min;
        max = argCopy.Max;
        current = argCopy.Current;
    }


    /// <summary>
    /// Works on a copy. With range 0..10 and current 8, adding 5 gives a new value with current 10,
    /// while argLHS still holds 8.
    /// </summary>
    public static LimitedFloat operator +(LimitedFloat argLHS, float argRHS)
    {
        LimitedFloat returnLimitedFloat = new LimitedFloat(argLHS);
        returnLimitedFloat.Current += argRHS;
        return returnLimitedFloat;
    }

    public static LimitedFloat operator -(LimitedFloat argLHS, float argRHS)
    {
        LimitedFloat returnLimitedFloat = new LimitedFloat(argLHS);
        returnLimitedFloat.Current -= argRHS;
        return returnLimitedFloat;
    }
}
