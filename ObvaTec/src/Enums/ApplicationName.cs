using ObvaTec.Enums;

namespace ObvaTec.Enums;

/// <summary>
/// Represents the application name.
/// </summary>
public enum ApplicationName
{
    /// <summary>
    /// Members have implicit values from zero, so inserting or reordering them renumbers every
    /// stored or transmitted value.
    /// </summary>
    BackendTest,
    BackendService,
    ScalarUI,
    Plm,
    SpFrontEnd,
    CadViewer,
    SpDeployment,
    SP_API,
    ApiKey,
    Central,
    Service,
    Manager
}
