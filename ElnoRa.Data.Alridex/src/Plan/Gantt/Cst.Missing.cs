namespace ElnoRa.Data.Alridex.Plan.Gantt
{
    /// <summary>
    /// Constants of the Gantt chart wrapper that no part holds: the caption of the one assignable resource that
    /// GanttChartTaskListView adds to every chart it builds.
    /// </summary>
    internal static class Cst
    {
        internal const string Res_cst_recursos = "Recursos";
    }
}
