/// <summary>
/// Mutable value type of two public ints; assignment copies both fields.
/// </summary>
internal struct IntPair
{
    public int First;
    public int Second;
}
