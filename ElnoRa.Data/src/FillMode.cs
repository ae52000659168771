namespace ElnoRa.Data
{
    /// <summary>
    /// Define NormeLinGrid.OnFillData method loading behavior
    /// </summary>
    public enum FillMode
    {
        /// <summary>
        /// The NormeLinGrid load data in its context
        /// </summary>
        LoadForm,
        /// <summary>
        /// The NormeLinGrid reuse the current data filter
        /// </summary>
        AfterFilter
    }
}
