/// <summary>
/// A mutable value type that holds two public integers, First and Second, and has no behaviour.
/// </summary>
internal struct IntPair
{
    public int First;
    public int Second;
}
