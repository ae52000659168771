/// <summary>
/// A decoding tree node: a leaf returns SymbolValue, and an inner node goes Left on a 0 bit and
/// Right on a 1 bit. MapCodeValue and MapFlagValue return a fixed negative number for each listed
/// input and -1 for any other.
/// </summary>
internal sealed class HuffmanNode
{
    internal bool IsLeaf;
    internal ushort SymbolValue;
    internal HuffmanNode Left;
    internal HuffmanNode Right;
    internal static int MapCodeValue(int value)
    {
        switch (value)
        {
            case 111:
                return -21;
            case 112:
                return -19;
            case 121:
                return -17;
            case 124:
                return -22;
            case 125:
                return -9;
            case 129:
                return -11;
            default:
                return -1;
        }
    }
    internal static int MapFlagValue(int value)
    {
        switch (value)
        {
            case 128:
                return -245;
            case 135:
                return -241;
            default:
                return -1;
        }
    }
}
