namespace NormeLin.Plm.PartView
{
    /// <summary>
    /// Database names that another version's PartView_Row piece (IsOutOfDate, ReloadPartRow) reads as DbHelper. The
    /// object prefix is the one its own SQL spells out beside it (Sp_ProductionOrder, Sp_Assembly, Sp_Cpu); the
    /// deleted-part column is shown by nothing and is named after itself (chosen).
    /// </summary>
    internal static class DbHelper
    {
        public const string DbObjectPrefix = "Sp_";
        public const string DELETEDPCEID = "DELETEDPCEID"; // chosen
    }
}
