/*
 * Exposes the pair of characters a separator uses to open and close a block.
 */
namespace ValvoNia.Base.BlockString
{
    public interface IBlockStringSeparator
    {
        char Open { get; }

        char Close { get; }
    }
}
