/// <summary>
/// Decode-tree node: Left follows a 0 bit, Right a 1 bit, and a leaf's Value holds the symbol
/// index.
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf;

    internal ushort Value;

    internal TreeNode Left;

    internal TreeNode Right;

    public TreeNode()
    {
    }
}
