namespace ObvaTec.Parameters;

/// <summary>
/// Key is unique only within its Parent structure, so a parameter is identified by the pair.
/// </summary>
public interface IApplicationParameterDefinition
{
    /// <summary>
    /// The key defining the parameter, given inside its defined structure.
    /// </summary>
    string Key { get; }

    /// <summary>
    /// Key corresponding to the structure containing the parameter.
    /// </summary>
    ApplicationParameters Parent { get; }
}
