namespace GarteVia.Core.Constants;

/// <summary>
/// Names of the add endpoints (AddEndpoint): the action joined to the entity name, the start of the
/// description and the operation id.
/// </summary>
public static class C
{
    public const string DECTE = "Add";
    public const string DSCP = "Add a ";
    public const string EVVETIA = "Add";
}
