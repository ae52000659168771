// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.

namespace devDept.Eyeshot.Control
{
    /// <summary>The quality of realistic shadows.</summary>
    public enum realisticShadowQualityType
    {
        Low,
        Medium,
        High,
    }
}
