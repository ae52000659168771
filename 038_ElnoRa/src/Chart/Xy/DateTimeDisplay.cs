namespace ElnoRa.Chart.Xy {

    /// <summary>
    /// Time granularity for date axes.
    /// </summary>
    public enum DateTimeDisplay {
        Year, Month, Week, Day
    }
}
