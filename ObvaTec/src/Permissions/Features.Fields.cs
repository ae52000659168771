/*
 * Declares the fixed set of application features as static fields. Each field pairs a module and a
 * component with the actions allowed on them, and ApplicationFeature.ToPermissions turns any of
 * them into one permission per action.
 */
namespace ObvaTec.Permissions;

/// <summary>
/// readonly fixes only the field references, so each Actions list stays a mutable List seen by
/// every caller of these fields.
/// </summary>
public static class Features
{
    /// <summary>
    /// Five entries grant CRUD as a single action value, so ToPermissions on Users yields exactly
    /// one permission: UserManagement, Users, CRUD.
    /// </summary>
    public static readonly ApplicationFeature Users = new ApplicationFeature()
    {
        Module = ApplicationModule.UserManagement,
        Component = ApplicationComponent.Users,
        Actions = new List<FeatureAction> { FeatureAction.CRUD }
    };

    public static readonly ApplicationFeature Groups = new ApplicationFeature()
    {
        Module = ApplicationModule.UserManagement,
        Component = ApplicationComponent.Groups,
        Actions = new List<FeatureAction> { FeatureAction.CRUD }
    };

    public static readonly ApplicationFeature Permissions = new ApplicationFeature()
    {
        Module = ApplicationModule.UserManagement,
        Component = ApplicationComponent.Permissions,
        Actions = new List<FeatureAction> { FeatureAction.CRUD }
    };

    public static readonly ApplicationFeature Profiles = new ApplicationFeature()
    {
        Module = ApplicationModule.BaseData,
        Component = ApplicationComponent.Profiles,
        Actions = new List<FeatureAction> { FeatureAction.CRUD }
    };

    public static readonly ApplicationFeature Materials = new ApplicationFeature()
    {
        Module = ApplicationModule.BaseData,
        Component = ApplicationComponent.Materials,
        Actions = new List<FeatureAction> { FeatureAction.CRUD }
    };

    /// <summary>
    /// Only entry whose action is Interface rather than CRUD.
    /// </summary>
    public static readonly ApplicationFeature IfcInterface = new ApplicationFeature()
    {
        Module = ApplicationModule.ProjectManager,
        Component = ApplicationComponent.Interface_IFC,
        Actions = new List<FeatureAction> { FeatureAction.Interface }
    };
}
