/*
 * Abstract base for a supplementary symbol group, created as a Complex element; the mode-specific
 * subclasses add its child drafters to Elements.
 */
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal abstract class SupplementarySymbolsDrafter : ElementDrafter
    {
        internal SupplementarySymbolsDrafter(WeldingSymbolManager manager) : base(manager, ElementType.Complex)
        {
        }
    }
}
