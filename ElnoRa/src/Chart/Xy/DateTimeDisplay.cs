namespace ElnoRa.Chart.Xy {

    /// <summary>
    /// Time granularity for date axes.
    /// </summary>
    public enum DateTimeDisplay {
        Year, Month, Week, Day,
        // Other-version member: no date axis, which 053's job screen (FormFabJobManager) gives its chart of workstation
        // values (a category axis, which reads no date display); own value (chosen).
        None,
        // Other-version member: the date-and-hour axis that 053's ship analysis screen (FormShipAnalysisManager) gives its
        // weight-by-interval chart; own value (chosen): the axis switches know only the four scales above and leave it as it is.
        DateHour
    }
}
