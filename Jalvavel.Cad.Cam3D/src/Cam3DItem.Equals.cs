/*
 * A non-generic item that holds any ICam3DItem, and whose Equals always returns false.
 */
using Jalvavel.Cad.Cam3D;

namespace Jalvavel.Cad.Cam3D;

public class Cam3DItem : Cam3DItem<ICam3DItem>
{
    public override bool Equals(ICam3DItem? other)
    {
        return false;
    }
}
