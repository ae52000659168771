namespace NormeLin.Services.DataBase.Treatments;

public partial class TreatmentLink
{
    /// <summary>
    /// Written here: a treatment carries no additional properties; DomainLink asks for the enum all the same.
    /// </summary>
    [Flags]
    public enum AdditionalProperties
    {
        None = 0
    }
}
