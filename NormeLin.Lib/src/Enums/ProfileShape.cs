/*
 * Eleven profile shapes numbered from zero, with Unknown as the zero default.
 */
namespace NormeLin.Lib.Enums
{
    /// <summary>
    /// Shape.
    /// </summary>
    public enum ProfileShape
    {
        Unknown = 0,
        Plate,
        I,
        U,
        L,
        T,
        Z,
        Flat,
        Tube,
        Bar,
        BentPlate,
    }
}
