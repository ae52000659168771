/// <summary>
/// Holds two ints in public fields; as a struct it is copied by value.
/// </summary>
internal struct ValuePair
{
    public int First;
    public int Second;
}
