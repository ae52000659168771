/*
 * Two surface handling kinds, with Painted as the zero default.
 */
namespace NormeLin.Lib.Enums
{
    public enum SurfaceManagementType
    {
        Painted = 0,
        Real
    }
}
