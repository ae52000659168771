/*
 * Two vehicle kinds, with Tractor as the zero default value.
 */
namespace NormeLin.Lib.Enums
{
    public enum VehicleType
    {
        Tractor = 0,
        Trailer,
    }
}
