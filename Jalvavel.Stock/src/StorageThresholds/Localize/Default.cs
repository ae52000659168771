namespace Jalvavel.Stock.StorageThresholds.Localize
{
    /// <summary>
    /// Messages of the storage threshold rules.
    /// </summary>
    public static class Default
    {
        public static string AdditionalValidator_PropertyIsNotNullAndGreaterThanOrEqual => "'{PropertyName}' must be set and greater than or equal to {ComparisonValue}.";

        public static string Threshold_Minimum_And_Maximum_Range_Is_Invalid => "The minimum must not be greater than the maximum.";

        public static string Threshold_Must_Have_Minimum_Or_Maximum_Or_Both => "A threshold must have a minimum, a maximum or both.";

        public static string ValidationTemplate_Thresholds_Greater_Minimum_0 => "The minimum must be greater than 0.";

        public static string ValidationTemplate_Thresholds_Greater_Maximum_0 => "The maximum must be greater than 0.";
    }
}
