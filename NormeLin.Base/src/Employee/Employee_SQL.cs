namespace NormeLin.Base.Employee
{
    /// <summary>
    /// Keywords and parameter names of Employee_Factory's SQL (another version; its text pieces stand in
    /// Employee_SQL.Missing.cs). The parameter names are chosen values.
    /// </summary>
    internal static partial class Employee_SQL
    {
        /// <summary>Opens the first filter clause; the next ones are joined with <see cref="And"/>.</summary>
        internal const string Where = "WHERE ";
        internal const string And = "AND ";

        // Chosen values: parameter names.
        internal const string PAR_CPY_ID = "CPY_ID";
        internal const string PAR_EMPFUNC = "EMP_FUNC";
        internal const string PAR_USERID = "USR_ID";
        internal const string PAR_TODAY = "TODAY";
        internal const string PAR_EMPACTIVE = "EMP_ACTIVE";
        internal const string P_WSS_ID = "WSS_ID";
    }
}
