/// <summary>
/// Two integer fields holding a pair of offsets, with no behaviour of their own.
/// </summary>
internal struct OffsetPair
{
    public int First;
    public int Second;
}
