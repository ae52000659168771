/// <summary>
/// Holds an internal pair of integer X and Y values in the global namespace, and as a struct it is
/// copied on assignment.
/// </summary>
internal struct Offset
{
    public int X;

    public int Y;
}
