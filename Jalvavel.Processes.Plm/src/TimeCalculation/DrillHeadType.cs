/*
 * Drill head setups; OneFixedHead is 0, the default.
 */
namespace Jalvavel.Processes.Plm.TimeCalculation
{
    public enum DrillHeadType
    {
        OneFixedHead,
        OneMovingHead,
        ThreeHeads,
    }
}
