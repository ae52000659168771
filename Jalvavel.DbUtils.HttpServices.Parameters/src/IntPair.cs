/// <summary>
/// Holds two integers as public, mutable fields, copied by value.
/// </summary>
internal struct IntPair
{
    public int First;
    public int Second;
}
