namespace Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI.Mapper.IV38
{
    /// <summary>
    /// Names of the FabTrol API's XML result columns that FabTrolWorker reads (the 3.8 names, which the 3.9 API keeps).
    /// Each name is the column's own name; DataTable column lookups and filters ignore case.
    /// </summary>
    public static class FabTrolFactory
    {
        public static class V38
        {
            public static class FtColumnName
            {
                public const string AssemblyID = "AssemblyID";
                public const string AssemblyInstanceID = "AssemblyInstanceID";
                public const string AssemblyMainDrawingID = "AssemblyMainDrawingID";
                public const string AssemblyMark = "AssemblyMark";
                public const string CenterMarkPrefix = "CenterMarkPrefix";
                public const string EmployeeID = "EmployeeID";
                public const string LotName = "LotName";
                public const string PartExternalID = "PartExternalID";
                public const string PartInstanceID = "PartInstanceID";
                public const string SequenceID = "SequenceID";
                public const string SequenceName = "SequenceName";
                public const string SheetName = "SheetName";
                public const string WorkAreaDescription = "WorkAreaDescription";
            }
        }
    }
}
