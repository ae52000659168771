// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    /// <summary>Which side of the extension lines a dimension's arrows stand on.</summary>
    public enum elementPositionType
    {
        Inside,
        Outside,
    }
}
