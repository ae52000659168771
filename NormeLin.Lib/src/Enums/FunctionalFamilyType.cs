/*
 * Two functional family kinds, with Default as the zero value.
 */
namespace NormeLin.Lib.Enums
{
    public enum FunctionalFamilyType
    {
        Default = 0,
        Bolt,
    }
}
