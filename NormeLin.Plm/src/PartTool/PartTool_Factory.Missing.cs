using System;

namespace NormeLin.Plm.PartTool
{
    // A member of another version that GetAll reads its table text from; nothing in the tree shows its body.
    public static partial class PartTool_Factory
    {
        private static string GetSqlReadAll()
        {
            throw new NotSupportedException("PartTool_Factory.GetSqlReadAll: its body did not come with the commit");
        }

        // The tool quantity column by the name another version's multi-part editor (053) reads it (PartTool_Row.cFLD_TOL_QTE).
        public const string sPTO_QTY = "PTO_QTY";
    }
}
