namespace Jalvavel.Interfaces.Feedback.Cutlite.DataBase
{
    /// <summary>
    /// The cutting technology of a work report, parsed by name from the machine database; an unknown name is Undefined
    /// (no part holds it; only the member the import names).
    /// </summary>
    public enum TechnologyType
    {
        Undefined
    }

    /// <summary>
    /// How the machine compensates a tube's eccentricity offset (no part holds it; nothing names a member).
    /// </summary>
    public enum TubeEccentricityMode
    {
    }
}
