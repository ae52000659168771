namespace NormeLin.TreatmentToolings;

/// <summary>
/// Use to link treatment and tooling.
/// </summary>
public class TreatmentTooling
{
    #region Public Properties

    /// <summary>
    /// Starts at -1 so an instance whose treatment was never set is not read as a real id.
    /// </summary>
    public int TreatmentId { get; set; } = -1;

    public int ToolingId { get; set; } = -1;

    #endregion
}
