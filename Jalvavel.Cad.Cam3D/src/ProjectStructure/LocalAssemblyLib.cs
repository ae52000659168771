namespace Jalvavel.Cad.Cam3D.ProjectStructure;

/// <summary>
/// Messages of the project structure lookups.
/// </summary>
internal static class LocalAssemblyLib
{
    public const string MsgTooManyProjectsForMethod = "Name cannot be guaranteed to be unique over multiple projects. Use GetByName(string projectName, string name) instead.";
    public const string MsgGuidNotSet = "Guid must not be null or empty";
}
