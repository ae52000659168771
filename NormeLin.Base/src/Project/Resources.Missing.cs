using System;

namespace NormeLin.Base.Project
{
    public static partial class Project_Factory
    {
        /// <summary>
        /// SQL text pieces of the project reads (Project_Factory.RequestGetAllProjectStdItemsForTreeView); their text did not come with the commit.
        /// Nested so that it does not stand beside NormeLin.Base.Properties.Resources for files that import both namespaces.
        /// </summary>
        private static class Resources
        {
            internal static string STD_PROP_REQU => throw new NotSupportedException("Resources.STD_PROP_REQU: its text did not come with the commit");
            internal static string STD_NEEDCALCPROD_REQU => throw new NotSupportedException("Resources.STD_NEEDCALCPROD_REQU: its text did not come with the commit");
            internal static string STD_NEEDCALCPROD_BY_CPYID_REQ => throw new NotSupportedException("Resources.STD_NEEDCALCPROD_BY_CPYID_REQ: its text did not come with the commit");
        }
    }

    /// <summary>Parameter names of the project reads (chosen: each name itself).</summary>
    public static class Project_Strings_Tag
    {
        public const string CPYID = "CPYID";
    }
}
