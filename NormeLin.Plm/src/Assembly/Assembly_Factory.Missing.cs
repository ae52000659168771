using System;
using System.Data.Common;

namespace NormeLin.Plm.Assembly
{
    /// <summary>
    /// Helpers that the Assembly_Factory pieces call and no piece holds: cfv (a hidden SQL piece passed through before it joins the
    /// query) and cfw (the project-id filter built from column, value and flag) and GetDeleteCommandOfAdapter
    /// (the delete command Save puts on the shared adapter). Their bodies did not come with the commit and nothing in
    /// the tree shows them: each one throws NotSupportedException when reached.
    /// </summary>
    public static partial class Assembly_Factory
    {
        private static string cfv(string sqlPiece)
        {
            throw new NotSupportedException("Assembly_Factory.cfv: its body did not come with the commit");
        }

        private static string cfw((string, int, bool)[] filters)
        {
            throw new NotSupportedException("Assembly_Factory.cfw: its body did not come with the commit");
        }

        private static DbCommand GetDeleteCommandOfAdapter()
        {
            throw new NotSupportedException("Assembly_Factory.GetDeleteCommandOfAdapter: its body did not come with the commit");
        }
    }
}
