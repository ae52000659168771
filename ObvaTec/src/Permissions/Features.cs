/*
 * Models a feature as a module, a component and a list of actions, and expands it into one
 * ApplicationPermission per action. A collection type groups features and filters them by module
 * or component, building a new list on every access.
 */
using System.Diagnostics;

namespace ObvaTec.Permissions;

/// <summary>
/// Braces are doubled to escape them in the interpolated constant, so the debugger evaluates
/// Module, Component and Actions.Count.
/// </summary>
[DebuggerDisplay($"Module={{{nameof(Module)}}} Component={{{nameof(Component)}}} Actions={{{nameof(Actions)}.{nameof(Actions.Count)}}}")]
public class ApplicationFeature
{
    readonly ApplicationModule module;
    readonly ApplicationComponent component;
    readonly List<FeatureAction> actions;
    public ApplicationModule Module { get => module; init => module = value; }

    public ApplicationComponent Component { get => component; init => component = value; }

    public List<FeatureAction> Actions { get => actions; init => actions = value; }

    /// <summary>
    /// These defaults run before any object initializer, so init values set by callers replace the
    /// Unknown values and the empty list.
    /// </summary>
    public ApplicationFeature()
    {
        Module = ApplicationModule.Unknown;
        Component = ApplicationComponent.Unknown;
        Actions = new List<FeatureAction>();
    }

    /// <summary>
    /// An empty Actions list gives an empty result, and a repeated action gives a repeated
    /// permission, since nothing is deduplicated.
    /// </summary>
    public List<ApplicationPermission> ToPermissions()
    {
        List<ApplicationPermission> permissions = new List<ApplicationPermission>();
        foreach (FeatureAction action in Actions)
            permissions.Add(new ApplicationPermission { Action = action, Module = this.Module, Component = this.Component });

        return permissions;
    }
}

public class ApplicationFeatures
{
    private List<ApplicationFeature> features = new();
    public List<ApplicationFeature> Features => features;

    public List<ApplicationFeature> this[ApplicationModule module] => features.Where(f => f.Module == module).ToList();

    public List<ApplicationFeature> this[ApplicationComponent component] => features.Where(f => f.Component == component).ToList();

    /// <summary>
    /// Holds one entry per feature, so a module with several features appears several times.
    /// </summary>
    public List<ApplicationModule> FeatureModules => features.Select(f => f.Module).ToList();

    public List<ApplicationComponent> FeatureComponents => features.Select(f => f.Component).ToList();
}
