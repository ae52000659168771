// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    /// <summary>The shape of a dimension's arrowheads.</summary>
    public enum arrowheadType
    {
        ClosedFilled,
    }
}
