namespace Jalvavel.SqlServerInstall.Controllers
{
    /// <summary>
    /// Checks one prerequisite and returns what was found.
    /// </summary>
    public delegate SqlServerPrerequisiteState PrerequisitChecking();
}
