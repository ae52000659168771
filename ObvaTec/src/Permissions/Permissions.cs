/*
 * Holds single permissions, each made of one module, one component and one action, and a
 * collection of them queried by module, component or feature. ApplicationFeature.ToPermissions
 * produces such entries.
 */
using System.Diagnostics;

namespace ObvaTec.Permissions;

[DebuggerDisplay($"Module={{{nameof(Module)}}} Component={{{nameof(Component)}}} Action={{{nameof(Action)}}}")]
public class ApplicationPermission
{
    readonly ApplicationModule module;
    readonly ApplicationComponent component;
    readonly FeatureAction action;
    public ApplicationModule Module { get => module; init => module = value; }

    public ApplicationComponent Component { get => component; init => component = value; }

    public FeatureAction Action { get => action; init => action = value; }

    public ApplicationPermission()
    {
        Module = ApplicationModule.Unknown;
        Component = ApplicationComponent.Unknown;
        Action = FeatureAction.None;
    }
}

public class ApplicationPermissions
{
    /// <summary>
    /// Reachable only through Permissions, which returns this same list, so entries are added
    /// there.
    /// </summary>
    private List<ApplicationPermission> permissions = new();
    public List<ApplicationPermission> Permissions => permissions;

    public List<ApplicationPermission> this[ApplicationModule module] => permissions.Where(f => f.Module == module).ToList();

    public List<ApplicationPermission> this[ApplicationComponent component] => permissions.Where(f => f.Component == component).ToList();

    /// <summary>
    /// Matches on module and component only and ignores the feature's Actions, so every permission
    /// for that pair is returned whatever its action.
    /// </summary>
    public List<ApplicationPermission> this[ApplicationFeature feature] => permissions.Where(f => f.Component == feature.Component && f.Module == feature.Module).ToList();

    /// <summary>
    /// Duplicates are kept: three permissions in one module give three equal entries.
    /// </summary>
    public List<ApplicationModule> PermissionModules => permissions.Select(f => f.Module).ToList();

    public List<ApplicationComponent> PermissionComponents => permissions.Select(f => f.Component).ToList();
}
