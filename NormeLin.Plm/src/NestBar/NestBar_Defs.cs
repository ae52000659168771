namespace NormeLin.Plm.NestBar
{
    /// <summary>
    /// Column names the nest bar queries give their results (NestBar_Factory); each is named after itself (chosen), but
    /// ParentBarId, which the top-level bar filter (nest.PrntBarNstMasId IS NULL) pins.
    /// </summary>
    internal static class NestColNames
    {
        public const string BarLenght = "BarLenght";
        public const string CuttingKitId = "CuttingKitId";
        public const string HasSimulation = "HasSimulation";
        public const string ModifiedManuallyFkstock = "ModifiedManuallyFkstock";
        public const string NesMasXLength = "NesMasXLength";
        public const string NesMasY = "NesMasY";
        public const string NestBarLenght = "NestBarLenght";
        public const string NestChuckingWay = "NestChuckingWay";
        public const string NestId = "NestId";
        public const string NestName = "NestName";
        public const string OpenKey = "OpenKey";
        public const string OrderLocksBar = "OrderLocksBar";
        public const string OvalKey = "OvalKey";
        public const string ProcIdOrPossId = "ProcIdOrPossId";
        public const string SolrozoMatId = "SolrozoMatId";
        public const string SolrozoMatName = "SolrozoMatName";
        public const string WorkshopId = "WorkshopId";
        public const string ParentBarId = "PrntBarNstMasId";
    }

    /// <summary>
    /// Columns of the nest bar table the queries read (NestBar_Factory); each is named after itself (chosen).
    /// </summary>
    internal static class NestColDef
    {
        public const string CuttingKitId = "CuttingKitId";
        public const string NestBarLenght = "NestBarLenght";
        public const string NestChuckingWay = "NestChuckingWay";
        public const string NestId = "NestId";
        public const string NestName = "NestName";
        public const string OpenKey = "OpenKey";
        public const string SolrozoMatId = "SolrozoMatId";
        public const string SolrozoMatName = "SolrozoMatName";
        public const string WorkshopId = "WorkshopId";
    }

    /// <summary>
    /// The nest bar table: its queries read NestId and NstBarId from it and its own subquery names it Coupe.NstBar.
    /// </summary>
    internal static class NestTable
    {
        public const string TableName = "Coupe.NstBar";
    }

    /// <summary>
    /// Objects and parameter names of the nest bar queries; the parameter names are the ones their SQL texts use.
    /// </summary>
    internal static class NestSPDef
    {
        // GetAll reads all records from [Coupe].[Nest] (its summary).
        public const string Select = "[Coupe].[Nest]";
        // The view with all bar properties; its name is named after itself (chosen).
        public const string ViewAllProperties = "ViewAllProperties";
        public const string NestBarId = "@NstBarId";
        public const string NestId = "@NstNesId";
        public const string ParNestId = "@NestId";
    }

    /// <summary>
    /// Stored procedure and id column GetById reads a typed bar through; named after themselves (chosen).
    /// </summary>
    internal static class TypeBarDef
    {
        public const string SpNestTypById = "SpNestTypById";
        public const string SelId = "SelId";
    }

    /// <summary>
    /// Order states the production queries compare (MefOf_State_N < N, Confirmed + @modeOffre); their order is pinned, the values are chosen.
    /// </summary>
    public enum CommandState
    {
        Referenced = 0,
        ToNest = 1,
        ToApprove = 2,
        Confirmed = 3,
        InProgress = 4,
        Nested = 5,
        Completed = 6,
        Delivered = 7
    }

    /// <summary>
    /// Bits of a nested bar's state (Nb_State & X); the values are chosen.
    /// </summary>
    [System.Flags]
    public enum NestedComponentState
    {
        Processed = 1,
        Completed = 2,
        Delivered = 4
    }

    /// <summary>
    /// State of a production item (Prod_State); the value is chosen.
    /// </summary>
    public enum PlanItemState
    {
        ToDo = 0
    }

    // The nest bar table name the empty-table query reads (NestBar_Table.Description.Name, the table's own nomTable).
    internal static class NestBarConstants
    {
        public const string NAM_TABLE = NestBar_Table.Description.Name;
    }

    // The stock-take offer table the nest bar query joins, and the transfer type of a split bar; named after themselves / value chosen.
    internal static class StockTakeNstTable
    {
        public const string TableNameOver = "StockTakeNstTableOver";
    }

    internal static class NestConst
    {
        public const int sfTransSplit = 1;
    }
}
