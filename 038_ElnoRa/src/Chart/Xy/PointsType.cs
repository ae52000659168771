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
        Staircase
    }
}
