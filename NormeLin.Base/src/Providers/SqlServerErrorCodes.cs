namespace NormeLin.Base.Providers
{
    /// <summary>
    /// SQL Server error numbers (SqlException.Number) that the providers tell apart.
    /// </summary>
    internal enum SqlServerErrorCodes
    {
        /// <summary>
        /// Violation of a PRIMARY KEY or UNIQUE KEY constraint: a row with the same key exists.
        /// </summary>
        UniqueKeyViolation = 2627
    }
}
