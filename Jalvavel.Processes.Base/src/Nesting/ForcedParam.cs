namespace Jalvavel.Processes.Base.Nesting;

/// <summary>
/// How far forced parameters override nesting defaults.
/// </summary>
public enum ForcedParam
{
    None,
    All,
    Partial,
    // Other-version member: the bars 082's Pni nestings import marks as forced when the nesting set any of their saw, cut or gap settings; own value (chosen).
    Yes = 3
}
