/*
 * Profile kind for rotation settings; Tube is 0.
 */
namespace Jalvavel.Processes.Plm.RotationAnalyse.Settings
{
    public enum ProfileType
    {
        Tube, 
        Angle
    }
}
