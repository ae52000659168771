/*
 * Hole technologies numbered implicitly 0 to 2; reordering changes their values.
 */
namespace NormeLin.Plm.Enums
{
    public enum CncHoleTechnologies
    {
        Drilling,
        Punching,
        Cutting,
    }
}
