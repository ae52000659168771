using Jalvavel.Cad.Lib;
using System.Runtime.CompilerServices;

namespace Jalvavel.Cad.Cam3D.ProjectStructure;

/// <summary>
/// Eine Liste mit Projekten<br/>
/// </summary>
public sealed class Projects : Cam3DItem<Project>
{
    #region Constructors

    /// <summary>
    /// Standardkonstruktor<br/>
    /// </summary>
    public Projects() : base() { }

    #endregion Constructors

    #region Search Project

    /// <summary>
    /// Sucht Projekt nach Name.
    /// </summary>
    public Project? GetByName(string projectName)
    {
        // Matching ignores case by upper-casing both sides. A project whose Name is null throws
        // here, because ToUpper is called on it without a null check. A null projectName matches
        // no project that has a name.
        return this.FirstOrDefault(m => m.Name.ToUpper() == projectName?.ToUpper());
    }

    #endregion Search Project
}
