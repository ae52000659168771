/// <summary>
/// Holds a pair of integer coordinates as two public mutable fields.
/// </summary>
internal struct IntPoint
{
    public int X;
    public int Y;
}
