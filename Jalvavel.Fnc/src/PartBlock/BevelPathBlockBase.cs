/*
 * Declares an abstract path block that adds no members beyond those it inherits from
 * PathBlockBase.
 */
namespace Jalvavel.Fnc.PartBlock
{
    public abstract class BevelPathBlockBase : PathBlockBase
    {
    }
}
