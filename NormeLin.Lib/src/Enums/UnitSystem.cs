namespace NormeLin.Lib.Enums
{
    /// <summary>
    /// Unit System.
    /// </summary>
    public enum UnitSystem
    {
        /// <summary>
        /// Metric.
        /// </summary>
        Metric = 0,

        /// <summary>
        /// Imperial.
        /// </summary>
        Imperial,
    }
}
