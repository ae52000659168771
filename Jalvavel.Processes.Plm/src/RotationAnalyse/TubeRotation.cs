/*
 * Tube rotation steps; None is 0, the default.
 */
namespace Jalvavel.Processes.Plm.RotationAnalyse
{
    public enum TubeRotation
    {
        None,
        Pos90,
        Neg90,
        Pos180
    }
}
