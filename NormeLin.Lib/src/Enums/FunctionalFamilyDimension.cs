/*
 * Three dimension kinds, with Unitary as the zero default value.
 */
namespace NormeLin.Lib.Enums
{
    public enum FunctionalFamilyDimension
    {
        Unitary = 0,
        Length,
        LengthWidth,
    }
}
