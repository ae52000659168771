namespace Jalvavel.Processes.Base.Nesting;

/// <summary>
/// How far forced parameters override nesting defaults.
/// </summary>
public enum ForcedParam
{
    None,
    All,
    Partial
}
