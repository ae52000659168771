/// <summary>
/// Decoding-tree node; Left follows bit 0, Right bit 1, and leaves hold Symbol.
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf;
    internal ushort Symbol;

    internal TreeNode Left;
    internal TreeNode Right;
}
