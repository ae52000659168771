namespace NormeLin.Plm.UDT
{
    /// <summary>
    /// The user-defined status tables that the drawing queries join (Drawing_Factory imports the nested classes
    /// statically). Table names chosen after the class names; columns hold their own names.
    /// </summary>
    public static class UDT_DStatus
    {
        /// <summary>The drawing status table: its ID is the drawing's StatusIdB, its Name is read as DStatus.</summary>
        public static class CtUDtDStatus
        {
            public static string GetTableName(bool withSchema) { return withSchema ? "dbo.UDtDStatus" : "UDtDStatus"; }
            public const string Name = "Name";
        }

        /// <summary>The row function table: its ID is the company's RowFunctionID, its DSTATUS is read as DStatus.</summary>
        public static class CtUdtRowFunctionTable
        {
            public static string GetTableName(bool withSchema) { return withSchema ? "dbo.UdtRowFunctionTable" : "UdtRowFunctionTable"; }
        }
    }
}
