/// <summary>
/// Holds the literal/length and distance decoding trees that BuildTrees returns together.
/// </summary>
internal sealed class TreePair
{
    internal TreeNode LiteralTree;
    internal TreeNode DistanceTree;
}
