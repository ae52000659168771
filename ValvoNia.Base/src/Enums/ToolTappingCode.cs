/*
 * Tapping codes whose values equal their numbers: TS41 is 41 and implicit increments give TS42 to
 * TS48 the values 42 to 48; TS71 restarts at 71, so TS72 is 72.
 */
namespace ValvoNia.Base.Enums
{
    public enum ToolTappingCode
    {
        TS41 = 41,
        TS42,
        TS43,
        TS44,
        TS45,
        TS46,
        TS47,
        TS48,
        TS71 = 71,
        TS72
    }
}
