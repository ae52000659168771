/*
 * Exports every handling returned by the handling factory through the link configured for its
 * workstation, then closes the 3D modeler if one is open. OnRun loads all workstations once per
 * run, turns each handling row into export parameters, and passes them to LinkHelper.RunLinkExport
 * with an ExportThreadingManager. That manager has no UI: it never cancels, ignores progress and
 * writes its log messages at Error level. The constructor subscribes PlateHelper's static path
 * events a single time, shared by all instances. The args and result types carry no data.
 */
using ValvoNia.Base;
using NormeLin;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Data;
using Jalvavel.Processes.Api.Model;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Services.Cad.Modeler;
using Jalvavel.Edition;
using Jalvavel.Logic;
using Jalvavel.Logic.Objects;
using Jalvavel.Processes.Plm.ProductionTree;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using Jalvavel.Psr;
using SolrozoPathHelperReader = Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper;
using NormeLin.Base.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using NormeLin.Plm.Handling;
using NormeLin.Plm.Ws;

namespace Jalvavel.Processes.Plm.Cnc.Service
{
    public class CncServiceProcess : ApplicationProcess<CncServiceProcessArgs, CncServiceProcessResult>, IDisposable
    {
        private const string IdColumn = "ID";
        private const string NameColumn = "NAME";
        private const string ModalityColumn = "MODALITY";
        private const string WsIdColumn = "WS_ID";
        private const string LotOrdColumn = "LOT_ORD";
        private const string BarCstColumn = "BAR_CST";
        private const string BarIdColumn = "BAR_ID";
        private const string BarLenColumn = "BAR_LEN";
        private const string LotTotColumn = "LOT_TOT";
        private const string CnwCodeColumn = "CNW_CODE";

        public override string Name => "CncServiceProcess";

        public CncServiceProcess()
        {
            // The first constructed instance wires the PlateHelper path lookups to the Solrozo path helper, so plate
            // code run during export resolves EMF paths without knowing about Solrozo.
            if (System.Threading.Interlocked.Exchange(ref pathEventsWired, 1) == 0)
            {
                PlateHelper.GetEmfPartPathEvent += e => e.Path = SolrozoPathHelperReader.GetEmfPartPath(e.Guid, e.MefId, e.CpyId);
                PlateHelper.GetFirstValidEmfOffcutFilePathEvent += e => e.Path = SolrozoPathHelperReader.GetFirstValidEmfOffcutFilePath(e.Guid, e.FileName, e.CpyId);

                PlateHelper.GetEmfPlateNestingPathEvent += e => e.Path = SolrozoPathHelperReader.GetEmfPlateNestingPath(e.Guid, e.MefId, e.CpyId);
            }
        }

        /// <summary>
        /// Shared by every instance and starts at 0. Interlocked.Exchange sets it to 1, and only
        /// the caller that read 0 adds the handlers, so even concurrent constructors subscribe them
        /// once.
        /// </summary>
        private static int pathEventsWired;

        /// <summary>
        /// Reloaded at the start of each run and used to map a row's WS_ID to a workstation and its
        /// LNK_ID.
        /// </summary>
        private Ws_Table wsTable;

        protected override void OnRun(RunParam<CncServiceProcessArgs, CncServiceProcessResult> param)
        {
              var DataTable_Barre = Handling_Factory.GetHandlingAvailableForRensaren(null);
            wsTable = Ws_Factory.GetAll(null);
            foreach (DataRow Row_Barre in DataTable_Barre.Rows)
            {
                // FindById can return null. The check below handles that case after the parameters
                // are built.
                Ws_Row wsRow = wsTable.FindById(Row_Barre[WsIdColumn].ToInt32());
                HandlingExportParameters exportParameters = new HandlingExportParameters(Row_Barre[IdColumn].ToInt32(), Row_Barre[NameColumn].ToString(), null);
                exportParameters.Modality = Row_Barre[ModalityColumn].ToInt32();
                // WsIdList and BarIdList each hold a single id, so one export covers one
                // workstation and one bar.
                exportParameters.WsIdList = new List<int>
                    { Row_Barre[WsIdColumn].ToInt32() };
                exportParameters.LotOrd = Row_Barre[LotOrdColumn].ToInt32();
                exportParameters.BarCst = Row_Barre[BarCstColumn].ToString();
                exportParameters.BarIdList = new List<int>
                    { Row_Barre[BarIdColumn].ToInt32() };
                exportParameters.BarLen = Row_Barre[BarLenColumn].ToDouble();
                exportParameters.LotTot = Row_Barre[LotTotColumn].ToInt32();
                exportParameters.CnwCode = Row_Barre[CnwCodeColumn].ToInt32();
                // A handling whose WS_ID matches no workstation is skipped so later rows still run.
                if (wsRow == null) continue;
                LinkManager rmMasterProcessManager = new LinkManager(Link_Factory.GetById(wsRow.LNK_ID.ToInt32(), null).GetFirst());
                // Each handling gets a new ExportThreadingManager and the first link found for the
                // workstation's LNK_ID.
                LinkHelper.RunLinkExport(new ExportThreadingManager(), Link_Factory.GetById(wsRow.LNK_ID.ToInt32(), null).GetFirst(), exportParameters, false);
            }

            // Runs after all handlings. If no modeler instance exists, the method returns without
            // closing anything.
            var calculator = Modeler3D.GetInstance();
            if ((calculator) == null) return;

            calculator.Close();
        }
    }

    /// <summary>
    /// Lets exports run without a form. CancellationPending and WorkerReportsProgress are always
    /// false, Control is null and CanLog is always true.
    /// </summary>
    public class ExportThreadingManager : IExportThreadingManager, ElnoRa.IMethodInvoker
    {
        public bool CancellationPending => false;

        public bool CanLog => true;

        public System.Windows.Forms.Control Control => null;

        /// <summary>
        /// The setter discards its value, so logging stays enabled.
        /// </summary>
        public bool LogEnabled { get => true; set { } }

        public bool WorkerReportsProgress => false;

        public void AddLogMessage(string message)
        {
            // Every message is written at Error level with a fixed prefix, whatever its real
            // severity.
            // Core.Base is another version's name of ValvoNia.Base.
            ValvoNia.Base.Log.WriteLog(LogEventType.Error, "LogServiceTmp " + message, "", "");
        }

        /// <summary>
        /// Exceptions passed here are written to the log at Error level.
        /// </summary>
        public void AddLogMessage(Exception exception)
        {
            // Concatenating the exception calls its ToString, which includes the type, message and
            // stack trace.
            ValvoNia.Base.Log.WriteLog(LogEventType.Error, "LogServiceTmp " + exception, "", "");
        }

        /// <summary>
        /// Calls the delegate directly on the calling thread. Since Control is null, there is no UI
        /// thread to marshal to.
        /// </summary>
        public void InvokMethod(System.Windows.Forms.MethodInvoker methodInvoker)
        {
            methodInvoker.Invoke();
        }

        /// <summary>
        /// Does nothing, because progress is not reported.
        /// </summary>
        public void ReportProgress(int percentProgress)
        {
        }

        /// <summary>
        /// Does nothing, and the reportProgress flag is also ignored.
        /// </summary>
        public void SetExportName(string exportName, bool reportProgress)
        {
        }

        /// <summary>
        /// Does nothing, because there is no log window to show or auto-close.
        /// </summary>
        public void ShowLog(bool autoclose)
        {
        }
    }

    /// <summary>
    /// Has no members, so the process takes no input and returns no data.
    /// </summary>
    [Serializable]
    public class CncServiceProcessArgs
    {
    }

    [Serializable]
    public class CncServiceProcessResult
    {
    }
}
