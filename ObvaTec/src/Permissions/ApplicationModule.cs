namespace ObvaTec.Permissions;

/// <summary>
/// Values are implicit, so add new modules only at the end. Unknown, zero, is the module of any job
/// not linked to a module.
/// </summary>
public enum ApplicationModule
{
    /// <summary>
    /// Default module. All jobs or nor linked to a module are considered as unknown.
    /// </summary>
    Unknown,
    /// <summary>
    /// User Management module. Includes all job related to user management like; users, groups, permissions......
    /// </summary>
    UserManagement,
    /// <summary>
    /// Report module. Includes all job related to reporting like; reports, templates, ......
    /// </summary>
    Reporting,
    /// <summary>
    /// Base data module. Includes all job related to base data like; units, categories, , customers, suppliers, materials, vehicles .....
    /// </summary>
    BaseData,
    /// <summary>
    /// Project Manager module. Includes all job related to project management like; project, contract, part, ......
    /// </summary>
    ProjectManager,
    /// <summary>
    /// Stock module. Includes all job related to stock management like; stock movements, inventory, purchase orders, delivery notes .....
    /// </summary>
    Stock
}
