/// <summary>
/// Option sets for spline clamping, initial up-vector source, interpolation, orientation and swirl;
/// each set's first member is explicitly zero.
/// </summary>
public enum CurvyClamping
{
    Clamp = 0,
    Loop,
    PingPong
}

public enum CurvyInitialUpDefinition
{
    ControlPoint = 0,
    MinAxis
}

public enum CurvyInterpolation
{
    Linear = 0,
    CatmulRom,
    TCB
}

public enum CurvyOrientation
{
    None = 0,
    Tangent,
    ControlPoints
}

public enum CurvyOrientationSwirl
{
    None = 0,
    Segment,
    Spline
}
