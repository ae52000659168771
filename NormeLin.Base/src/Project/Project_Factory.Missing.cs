using System;
using System.Data;
using System.Data.Common;
using NormeLin.Base.Tools;

namespace NormeLin.Base.Project
{
    /// <summary>
    /// Routines the other pieces of Project_Factory call whose bodies did not come with the commit.
    /// </summary>
    public static partial class Project_Factory
    {
        private static void BuildQueryOptions(ComponentSearchCriteria criteria, ref string columns, ref string cond, ref string opts)
        {
            throw new NotSupportedException("Project_Factory.BuildQueryOptions: its body did not come with the commit");
        }

        private static DataTable GetTableFromSQLText(int cpyId, string sql, ComponentSearchCriteria criteria)
        {
            throw new NotSupportedException("Project_Factory.GetTableFromSQLText: its body did not come with the commit");
        }

        private static void FillSearchConditions(ComponentSearchCriteria criteria, ref string arcStateCondition, ref string itemLabelCondition, ref string itemIdrefCondition)
        {
            throw new NotSupportedException("Project_Factory.FillSearchConditions: its body did not come with the commit");
        }

        private static DataTable GetSearchTable(int cpyId, string selectText, ComponentSearchCriteria criteria)
        {
            throw new NotSupportedException("Project_Factory.GetSearchTable: its body did not come with the commit");
        }

        private static string sRequeteProjectForRevision(string comId, string numRev, string state)
        {
            throw new NotSupportedException("Project_Factory.sRequeteProjectForRevision: its body did not come with the commit");
        }

        private static DbCommand DelCmd()
        {
            throw new NotSupportedException("Project_Factory.DelCmd: its body did not come with the commit");
        }
    }
}
