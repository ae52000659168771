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
    }
}
