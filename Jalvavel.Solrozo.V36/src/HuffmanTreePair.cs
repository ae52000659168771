/// <summary>
/// Holds the literal/length and distance decoding trees of one code set.
/// </summary>
internal sealed class HuffmanTreePair
{
    internal HuffmanNode LiteralTree;
    internal HuffmanNode DistanceTree;
}
