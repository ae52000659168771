namespace NormeLin.Lib.Enums
{
    /// <summary>
    /// Imperial rounding mode.
    /// </summary>
    public enum ImperialRoundingMode
    {
        /// <summary>
        /// None is zero, so unset values mean no imperial rounding.
        /// </summary>
        None = 0,
        Inch8,
        Inch16,
        Inch32,
        Inch64
    }
}
