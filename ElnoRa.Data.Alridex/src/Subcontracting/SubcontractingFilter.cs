using System.ComponentModel;

namespace ElnoRa.Data.Alridex.Subcontracting
{
    /// <summary>
    /// Unlike the other filters, None is 0 here, not -1.
    /// </summary>
    public enum SubcontractingFilter
    {
        [Description("Aucun")]
        None = 0,

        [Description("Mise en fabrication")]
        Fabjob = 1,

        [Description("Affaire")]
        Project = 2,

        [Description("Sous-traitant")]
        Subcontractor = 3,

        // The filter another version of the subcontracting screen names by its key MAR_ID; chosen value
        MARMAT = 4,
    }
}
