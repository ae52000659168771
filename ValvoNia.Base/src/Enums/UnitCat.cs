/*
 * Unit categories valued between 75 and 87 rather than from zero, so an unset field (0) matches no
 * member.
 */
namespace ValvoNia.Base.Enums
{
    public enum UnitCat
    {
        Unknown = 75,
        Length = 76,
        Surface = 83,
        Unit = 85,
        Volume = 86,
        Weight = 87
    }
}
