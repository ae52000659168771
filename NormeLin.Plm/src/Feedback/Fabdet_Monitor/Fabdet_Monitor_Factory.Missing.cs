using System;
using System.Collections.Generic;
using System.Data.Common;

namespace NormeLin.Plm.Feedback.Fabdet_Monitor
{
    // The factory of the fabrication detail monitor did not come with the commit; what its table and the
    // consolidated feedback table and the production reads call throws NotSupportedException when reached.
    public static partial class Fabdet_Monitor_Factory
    {
        public static Fabdet_Monitor_Table GetByPcsIdList(int[] pcsIds, bool exportMode) => throw new NotSupportedException("Fabdet_Monitor_Factory.GetByPcsIdList: its body did not come with the commit");

        // An empty monitor table with its described columns, as Jalvavel.Processes.Plm's FabdetMonitorManager starts from.
        public static Fabdet_Monitor_Table GetEmpty() => new Fabdet_Monitor_Table();

        public static Fabdet_Monitor_Table GetMonitorProblem(int[] ffcIds) => throw new NotSupportedException("Fabdet_Monitor_Factory.GetMonitorProblem: its body did not come with the commit");

        public static Fabdet_Monitor_Table GetFabdetMonitorForMefId(int mefId) => throw new NotSupportedException("Fabdet_Monitor_Factory.GetFabdetMonitorForMefId: its body did not come with the commit");

        public static void Save(Fabdet_Monitor_Table table) => throw new NotSupportedException("Fabdet_Monitor_Factory.Save: its body did not come with the commit");

        // The monitor reads of 100's Tekla4D feedback export (quantities of a link, then its parts and assemblies by row id).
        public static System.Data.DataTable GetTekla4DMonitorQty(int lnkId, int cpyId) => throw new NotSupportedException("Fabdet_Monitor_Factory.GetTekla4DMonitorQty: its body did not come with the commit");

        public static System.Data.DataTable GetTekla4DExportForParts(int[] rowIds) => throw new NotSupportedException("Fabdet_Monitor_Factory.GetTekla4DExportForParts: its body did not come with the commit");

        public static System.Data.DataTable GetTekla4DExportForAssemblies(int[] rowIds) => throw new NotSupportedException("Fabdet_Monitor_Factory.GetTekla4DExportForAssemblies: its body did not come with the commit");

        // The monitors whose station stop and counters disagree (OTM_ID, STA_CNT, CHECK_CNT, CHECK_CNL), and their repair, as 082's ProcessingFabDetMonitorChecker reads and calls them.
        public static System.Data.DataTable GetFabDetMonitorError() => throw new NotSupportedException("Fabdet_Monitor_Factory.GetFabDetMonitorError: its body did not come with the commit");

        public static void UpdateFabdetMonitor(HashSet<int> otmIds, bool stationStop, bool countersUpdated) => throw new NotSupportedException("Fabdet_Monitor_Factory.UpdateFabdetMonitor: its body did not come with the commit");

        public static DbCommand GetCommandToUpdateFabdetMonitor(IEnumerable<int> mefIds, bool updateQuantity, bool updateTime) => throw new NotSupportedException("Fabdet_Monitor_Factory.GetCommandToUpdateFabdetMonitor: its body did not come with the commit");

        // The rows of a link's fabrication details that the FabTrol API export (113) sends, by company and link.
        public static System.Data.DataTable GetForFabtrolApiExport(int cpyId, int lnkId) => throw new NotSupportedException("Fabdet_Monitor_Factory.GetForFabtrolApiExport: its body did not come with the commit");

        // The monitor rows of the given fabrication lines (LMF_ID), which 053's workstations feedback screen moves non-conformance quantities between.
        public static Fabdet_Monitor_Table GetByLmfId(int[] lmfIds) => throw new NotSupportedException("Fabdet_Monitor_Factory.GetByLmfId: its body did not come with the commit");
    }
}
