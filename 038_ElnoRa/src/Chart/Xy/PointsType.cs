namespace ElnoRa.Chart.Xy {

    /// <summary>
    /// How a series is drawn.
    /// </summary>
    public enum PointsType {
        Bar,
        PointLine,
        PointDashLine
    }
}
