// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    /// <summary>The outcome of a boolean or cutting operation on a solid.</summary>
    public enum booleanFailureType
    {
        Success,
        NoIntersection,
        Failure
    }
}
