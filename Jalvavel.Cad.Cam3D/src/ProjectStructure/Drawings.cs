using Jalvavel.Cad.Cam3D.Exceptions;
using System;
using System.Linq;

namespace Jalvavel.Cad.Cam3D.ProjectStructure;

/// <summary>
/// Collection of <see cref="Drawing"/>s available in <see cref="Cam3D"/>.
/// </summary>
public partial class Drawings : Cam3DItem<Drawing>
{

    public Drawings() : base()
    {
    }

    /// <summary>
    /// Gets the drawing by name.
    /// </summary>
    /// <param name="drawingName">Name of the drawing.</param>
    /// <returns><see cref="Drawing"/> or <see langword="null"/> if not found</returns>
    /// <exception cref="Cam3DException">If there is more than one project</exception>
    public Drawing? GetByName(string drawingName)
    {
        // With several projects drawing names may repeat, so a lookup by name alone is refused
        // rather than returning an arbitrary match.
        if (Cam3D?.ProjectStructure.Projects?.Count > 1)
        {
            throw new Cam3DException("Name cannot be guaranteed to be unique over multiple projects. Use GetByName(string projectName, string drawingName) instead.");
        }
        // Names match ignoring case; a drawing with a null Name makes this throw.
        return this.FirstOrDefault(m => m.Name.ToUpper() == drawingName?.ToUpper());
    }

    /// <summary>
    /// Gets the drawing by project and drawing name.
    /// </summary>
    /// <param name="projectName">Name of the project.</param>
    /// <param name="drawingName">Name of the drawing.</param>
    /// <returns><see cref="Drawing"/> or <see langword="null"/> if not found</returns>
    /// <exception cref="ArgumentException">If <paramref name="drawingName"/> is <see langword="null"/> or empty</exception>
    /// <exception cref="ArgumentException">If <paramref name="projectName"/> is <see langword="null"/> or empty</exception>
    public Drawing? GetByName(string projectName, string drawingName)
    {
        // Both names are checked before any lookup, so an empty name throws even when no Cam3D is
        // attached.
        if (string.IsNullOrEmpty(drawingName))
        {
            throw new ArgumentException("Drawing name must not be null or empty", nameof(drawingName));
        }
        if (string.IsNullOrEmpty(projectName))
        {
            throw new ArgumentException("Project name must not be null or empty", nameof(projectName));
        }
        // An unknown project, or a missing Cam3D, gives null rather than an exception.
        var project = Cam3D?.ProjectStructure.Projects.GetByName(projectName);
        if (project is null)
        {
            return null;
        }
        // The lookup is narrowed to the drawings of the found project, which keeps the name
        // unique.
        return GetByName(project.Id, drawingName);
    }

    /// <summary>
    /// Gets the drawing of the given project with the given name, ignoring case.
    /// </summary>
    public Drawing? GetByName(int projectId, string drawingName)
    {
        return this.FirstOrDefault(m => m.ProjectId == projectId && m.Name.ToUpper() == drawingName?.ToUpper());
    }
}
