/// <summary>
/// Four input directions, numbered 0 to 3: Down, Fwd, Up and Back.
/// </summary>
public enum InputDir
{
    Down = 0,
    Fwd = 1,
    Up = 2,
    Back = 3,
}
