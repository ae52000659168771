// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    /// <summary>How the section turns as it runs along the rail.</summary>
    public enum sweepMethodType
    {
        FrenetSerret,
        Bishop,
        RotationMinimizingFrames,
    }
}
