/*
 * Angle rotation choice; None is 0, the default.
 */
namespace Jalvavel.Processes.Plm.RotationAnalyse
{
    public enum AngleRotation
    {
        None,
        Rotation
    }
}
