// Written to fill the parameterless constructors of the surfaces that their lost pieces had held;
// each leaves the fields at their defaults, which IsValid reports as not valid.
namespace Jalvavel.Cad.Geometry.Surfaces
{
    public partial class CylindricalSurface
    {
        public CylindricalSurface() { }
    }

    public partial class NurbsSurface
    {
        public NurbsSurface() { }
    }

    public partial class RevolvedSurface
    {
        public RevolvedSurface() { }
    }

    public partial class TabulatedSurface
    {
        public TabulatedSurface() { }
    }

    public partial class ToroidalSurface
    {
        public ToroidalSurface() { }
    }
}
