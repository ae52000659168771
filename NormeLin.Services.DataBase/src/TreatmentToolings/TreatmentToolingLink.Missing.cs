namespace NormeLin.Services.DataBase.TreatmentToolings;

public partial class TreatmentToolingLink
{
    /// <summary>
    /// Written here: a treatment tooling carries no additional properties; DomainLink asks for the enum all the same.
    /// </summary>
    [Flags]
    public enum AdditionalProperties
    {
        None = 0
    }
}
