namespace ElnoRa.Chart.Xy {

    /// <summary>
    /// How a series is drawn.
    /// </summary>
    public enum PointsType {
        Bar,
        PointLine,
        PointDashLine,
        // Other-version members that Jalvavel.Processes.Plm's GadgetLoader (082) passes; own values (chosen).
        Undefined,
        Comparison,
        Staircase,
        // Other-version member that 053's ship analysis screen (FormShipAnalysisManager) draws its package-count series with; own value (chosen).
        Normal
    }
}
