/*
 * Plain data holder for one pointer sample: screen position, movement since the last sample, down,
 * up and drag flags, elapsed time and drag distance.
 */
using UnityEngine;

public class GestureInfo 
{
    public Vector3 ScreenPosition
    {
        get;
        set;
    }

    public Vector3 DeltaPosition
    {
        get;
        set;
    }

    public bool IsDown
    {
        get;
        set;
    }

    public bool IsUp
    {
        get;
        set;
    }


    public bool IsDrag
    {
        get;
        set;
    }

    public double DeltaTime
    {
        get;
        set;
    }

    public Vector3 DragDistance
    {
        get;
        set;
    }
}
