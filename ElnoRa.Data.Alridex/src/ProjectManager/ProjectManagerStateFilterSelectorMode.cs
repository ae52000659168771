namespace ElnoRa.Data.Alridex.ProjectManager
{
    /// <summary>
    /// Mode du selecteur de status du gestionnaire
    /// </summary>
    public enum ProjectManagerStateFilterSelectorMode
    {
        /// <summary>
        /// Explicit values 0 to 3 select the selector's behaviour for each screen that uses it.
        /// </summary>
        Standard = 0,
        ProjectAnalysis = 1,
        ShippingFilter = 2,
        StockFilter = 3,
    }
}
