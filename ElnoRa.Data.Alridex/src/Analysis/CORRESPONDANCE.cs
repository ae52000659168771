/*
 * Two filter enums whose members carry French Description attributes as labels. Both use None =
 * -1, Project = 0 and Contract = 1, and only the bundle filter adds Tooling = 2.
 */
using System.ComponentModel;

namespace ElnoRa.Data.Alridex.Analysis
{
    public enum BundleTrackingFilter
    {
        [Description("Usinage")]
        Tooling = 2,
        [Description("Aucun")]
        None = -1,
        [Description("Affaire")]
        Project = 0,
        [Description("Contrat")]
        Contract = 1
    }

    public enum StockTrackingFilter
    {
        [Description("Aucun")]
        None = -1,
        [Description("Affaire")]
        Project = 0,
        [Description("Contrat")]
        Contract = 1
    }
}
