namespace Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI.Mapper.Fake
{
    /// <summary>
    /// Table and column names of the fake FabTrol data set. The names the fake's tables are built with (literal in
    /// FtWorkerMapper's Get*DataTable) are those; the others are the fake's own choice.
    /// </summary>
    public static class FabrickPlugInTables
    {
        /// <summary>Table names.</summary>
        public static class FabTrol
        {
            public const string Employees = "Employees";
            public const string WorkAreas = "WorkAreas";
            public const string ProjectList = "Projects";
            public const string Sequences = "Sequences";
            public const string Lots = "Lots";
            public const string AssembliesForSequence = "AssembliesForSequence";
            public const string AssemblyInstances = "AssemblyInstances";
            public const string Assemblies = "Assemblies";
            public const string Parts = "Parts";
            public const string PartInstances = "PartInstances";
            public const string Drawings = "Drawings";
        }

        /// <summary>Column names shared by the tables.</summary>
        public static class generic
        {
            public const string FtEmployeeId = "EmployeeId";
            public const string FtEmployeeName = "EmployeeName";
            public const string FtWorkAreaId = "workAreaId";
            public const string FtWorkAreaDescr = "workAreaDescription";
            public const string FtProjectId = "projectId";
            public const string FtProjectName = "projectName";
            public const string FtAssemblyId = "AssemblyId";
            public const string FtAssemblyMark = "AssemblyMark";
            public const string FtSequenceId = "SequenceID";
            public const string FtSequenceName = "sequenceName";
            public const string FtLotId = "lotId";
            public const string FtLotName = "lotName";
            public const string FtAssemblyInstanceId = "assemblyInstanceId";
            public const string FtAssemblyInstanceQuantityRequired = "quantityRequired";
            public const string FtAssemblyType = "assemblyType";
            public const string FtMainPartId = "mainPartId";
            public const string FtPartId = "partId";
            public const string FtDrawingId = "drawingId";
        }

        /// <summary>Columns named as the FabTrol results name them.</summary>
        public static class Fabtrol
        {
            /// <summary>The item (assembly) an assembly instance belongs to.</summary>
            public const string rItemId = generic.FtAssemblyId;
        }
    }
}
