namespace Jalvavel.Forms.Plm
{
    // Column-name classes of another version that the employee screen (FormEmployeeManager) reads the rows of
    // Ws_Factory.GetSiteDeptInfo through; they are in no part. The site and department names are the aliases
    // 030's query gives (SiteId, SiteName, DepartmentId, DepartmentName); WS_ID is the column 082's EmployeeReader
    // reads from the same query; the others are chosen (each names its own column).

    /// <summary>The site columns of the site/department rows.</summary>
    internal static class SiteRow
    {
        internal const string SE_ID = "SiteId";
        internal const string SE_NAME = "SiteName";
    }

    /// <summary>The department columns of the site/department rows.</summary>
    internal static class DeptRow
    {
        internal const string DE_ID = "DepartmentId";
        internal const string DE_NAME = "DepartmentName";
    }

    /// <summary>The workstation-group columns of the site/department rows (chosen).</summary>
    internal static class WsGroupRow
    {
        internal const string WSG_ID = "WSG_ID";
        internal const string WSG_NAME = "WSG_NAME";
    }

    /// <summary>The workstation columns of the site/department rows (WS_ID as 082's EmployeeReader; the others chosen).</summary>
    internal static class WsRow
    {
        internal const string WS_ID = "WS_ID";
        internal const string WS_NAME = "WS_NAME";
        internal const string WST_ID = "WST_ID";

        // Another version's column names of a workstation row: the base nesting manager (FormNestingManager.dgvOptimizeCutting_SelectionChanged) offers only the
        // workstations whose WS_NEST reads 1. No table or query of this tree gives WS_NEST, so it throws.
        internal static class MemberNames
        {
            internal static string WS_NEST => throw new System.NotSupportedException("column in no part");
        }
    }
}
