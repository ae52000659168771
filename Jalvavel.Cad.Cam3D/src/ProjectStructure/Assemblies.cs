/*
 * Holds assemblies and looks them up by name, ignoring case. Lookups can be narrowed to one
 * project, which is found by name or by ID through the root model.
 */
using Jalvavel.Cad.Cam3D.Exceptions;

namespace Jalvavel.Cad.Cam3D.ProjectStructure;

public sealed partial class Assemblies : Cam3DItem<Assembly>
{
    public Assemblies()
    {

    }
    
    public Assembly? GetByName(string assemblyName)
    {
        // A lookup by name alone is refused once the root holds more than one project. When the
        // collection is not attached to a root, the check is skipped.
        if (this.Cam3D?.ProjectStructure.Projects?.Count > 1)
            throw new Cam3DException("メソッドGetAssemblyByName -> 同じ名前アセンブリ１件以上存在する");
        // Comparing upper-cased names makes the match ignore case, and the first match in
        // collection order wins.
        return this.FirstOrDefault(m => m.Name.ToUpper() == assemblyName?.ToUpper());
    }

    public Assembly? GetByName(string projectName, string assemblyName)
    {
        if (string.IsNullOrEmpty(assemblyName))
            throw new ArgumentException("メソッド GetAssemblyByName -> 引数 assemblyName はnull/空にすべきでない", nameof(assemblyName));
        if (string.IsNullOrEmpty(projectName))
            throw new ArgumentException("メソッド GetAssemblyByName -> 引数 projectName はnull/空にすべきでない", nameof(projectName));
        // Returns null when the collection has no root or no project has that name.
        var project = this.Cam3D?.ProjectStructure.Projects.GetByName(projectName);
        if (project != null)
            return GetByName(project.Id, assemblyName);
        else
            return null;
    }

    /// <summary>
    /// Gets the assembly of the given project with the given name, ignoring case.
    /// </summary>
    public Assembly? GetByName(int projectId, string assemblyName)
    {
        // An assembly whose GetProject() returns null never matches.
        return this.FirstOrDefault(m => m.GetProject()?.Id == projectId && m.Name?.ToUpper() == assemblyName?.ToUpper());
    }
}
