/// <summary>
/// A mutable value type holding two public integer fields.
/// </summary>
internal struct IntPair
{
    public int First;

    public int Second;
}
