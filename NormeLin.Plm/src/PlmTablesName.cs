namespace NormeLin.Plm
{
    /// <summary>
    /// Table and column names of the drawing queries (Drawing_Factory). Each column constant holds its own name;
    /// GetTableName(true) gives the name with its schema, as the queries' own "dbo.Drawing.ID" text shows.
    /// </summary>
    public static class PlmTablesName
    {
        private static string TableName(string name, bool withSchema)
        {
            return withSchema ? "dbo." + name : name;
        }

        public static class Drawing
        {
            public static string GetTableName(bool withSchema) { return TableName("Drawing", withSchema); }
            public const string ID = "ID";
            public const string ComIds = "ComIds";
            public const string Rev = "Rev";
            public const string RevB = "RevB";
            public const string StatusId = "StatusId";
            public const string StatusIdB = "StatusIdB";
            public const string Description = "Description";
            public const string DescriptionB = "DescriptionB";
            public const string Properties = "Properties";
            public const string ProprietesB = "ProprietesB";
            public const string IsValid = "IsValid";
            public const string ISVALIDB = "ISVALIDB";
            public const string Import = "Import";
            public const string DateReceptionB = "DateReceptionB";
        }

        public static class DrawingInGroup
        {
            public static string GetTableName(bool withSchema) { return TableName("DrawingInGroup", withSchema); }
            public const string ID = "ID";
            public const string Regroup = "Regroup";
        }

        public static class DrawingRevision
        {
            public static string GetTableName(bool withSchema) { return TableName("DrawingRevision", withSchema); }
            public const string ID = "ID";
            public const string Rev = "Rev";
            public const string OK = "OK";
            public const string MarkDel = "MarkDel";
        }

        public static class Company
        {
            public static string GetTableName(bool withSchema) { return TableName("Company", withSchema); }
            public const string Id = "Id";
            public const string RowFunctionID = "RowFunctionID";
        }
    }
}
