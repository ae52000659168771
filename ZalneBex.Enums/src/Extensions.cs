namespace ZalneBex.Enums
{
    /// <summary>
    /// Shared conversions for identifier values.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        ///     Gives an int as nullable Id value.
        ///     A value less or equal to 0 is regarded as an invalid Id and returns null.
        /// </summary>
        /// <param name="integer"></param>
        /// <returns></returns>
        public static int? ToIdValue(this int? integer) =>
            integer > 0
                ? integer
                : null;
    }
}
