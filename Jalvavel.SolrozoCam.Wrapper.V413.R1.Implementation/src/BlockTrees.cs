/// <summary>
/// Holds the literal/length and distance decode trees that CreateTrees builds together.
/// </summary>
internal sealed class BlockTrees
{
    internal TreeNode LiteralTree;

    internal TreeNode DistanceTree;

    public BlockTrees()
    {
    }
}
