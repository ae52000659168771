namespace ElnoRa.Chart.Xy {

    /// <summary>
    /// Time granularity for date axes.
    /// </summary>
    public enum DateTimeDisplay {
        Year, Month, Week, Day,
        // Other-version member: no date axis, which 053's job screen (FormFabJobManager) gives its chart of workstation
        // values (a category axis, which reads no date display); own value (chosen).
        None
    }
}
