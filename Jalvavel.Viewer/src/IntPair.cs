/// <summary>
/// Mutable pair of two integer fields, First and Second.
/// </summary>
internal struct IntPair
{
    public int First;
    public int Second;
}
