/*
 * Values val1 to val4 are numbered 1 to 4, so the default 0 names none.
 */
namespace NormeLin.Plm.Enums
{
    public enum ChampsPRS
    {
        val1 = 1,
        val2 = 2,
        val3 = 3,
        val4 = 4,
    }
}
