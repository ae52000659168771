namespace NormeLin.Services.DataBase.Materials;

/// <summary>
/// Written here: the validation message the treatment save names from this class, which no part holds (its text
/// written from the rule that raises it: a treatment links only toolings of the treatment correlation).
/// </summary>
public static class MaterialValidationErrorMessages
{
    public const string TooMuchTreatmentToolingIndirect = "Only toolings of the treatment correlation can be linked to a treatment.";
}
