namespace ValvoNia.Base.Extensions
{
    // A member of another version that Jalvavel.WorkshopDisplay's BalanceNestingControl (081) tests a cancellation flag with.
    public static class BooleanExtensions
    {
        /// <summary>
        /// The negation of the value: true when it is false.
        /// </summary>
        public static bool Not(this bool value)
        {
            return !value;
        }
    }
}
