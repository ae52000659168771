/// <summary>
/// Two ints; the deflate tables store a code in First and its bit length in Second.
/// </summary>
public struct OffsetPair
{
    public int First;

    public int Second;
}
