namespace NormeLin.Plm.PartTool
{
    // Names that another version's part-tool queries (GetByMefId, ActivePartToolCutOutlineByMef) read and that no
    // part holds. Nothing shows their values: each is chosen (the flags as distinct bits), and the column names are
    // named after themselves.
    internal enum PieceProgressField { MefId = 0 } // chosen
    internal enum PartProcessField { MefId = 0 } // chosen
    internal enum NestBarField { Id = 0 } // chosen
    [System.Flags]
    internal enum NestBarPartFlags { IsLaser = 1, IsSteel = 2, IsNonFoldable = 4, LongLine = 8, HasInClientContourPath = 16 } // chosen

    internal static class ConnectionBase
    {
        public const string BusinessTemp_IdField = "BusinessTemp_IdField"; // chosen
    }
}
