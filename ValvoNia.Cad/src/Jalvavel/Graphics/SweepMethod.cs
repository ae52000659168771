/*
 * Chooses whether a sweep follows a path or a curve.
 */
namespace Jalvavel.Graphics
{
    public enum SweepMethod
    {
        ByPath = 0,
        ByCurve = 1
    }
}
