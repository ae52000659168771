
namespace Jalvavel.Interfaces.SollaVio.API.Feedback.Export
{
    /// <summary>
    /// Used for the export process
    /// </summary>
    public enum SollaVioFeedbackMode
    {
        /// <summary>
        /// No member has value 0, so default(SollaVioFeedbackMode) is not a named mode.
        /// </summary>
        BarTFSCut = 1,
        PartsShopFloorSave = 2
    }
}
