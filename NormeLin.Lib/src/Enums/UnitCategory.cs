namespace NormeLin.Lib.Enums
{
    /// <summary>
    /// Unit category.
    /// </summary>
    public enum UnitCategory
    {
        /// <summary>
        /// Unknown category.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Length unit.
        /// </summary>
        Length,

        /// <summary>
        /// Surface.
        /// </summary>
        Surface,

        /// <summary>
        /// Unit.
        /// </summary>
        Unit,

        /// <summary>
        /// Volume unit.
        /// </summary>
        Volume,

        /// <summary>
        /// Weight unit.
        /// </summary>
        Weight
    }
}
