/*
 * Tracks which scheduler appointment is selected, finds the resources behind a workstation, and
 * keeps a cache of workload, processing-monitor and PCS-to-MEF data so a request only hits the
 * factories when the date range, resource set or production set changes. The cache state lives in
 * _firstDateTime, _lastDateTime, _rscids and _pcsids, which must stay in step with _Workload_Table
 * and _Processing_Monitor_Table. Replacing the workload table follows a fixed order: save pending
 * edits if any, detach the old table from SpDatabase, load the new one, then attach it. Three
 * row/table wrapper pairs expose named columns through GetPropertyValue and SetPropertyValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Action = System.Action;
using DevComponents.DotNetBar.Schedule;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.Production;
using NormeLin.Plm.Sequencing.Workload;
using NormeLin.Plm.WorkResource.Resource;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Nesting;

namespace Jalvavel.Forms.Plm.Sequencing
{
    public partial class FormWorkloadSequencingManager : FormStandardManager<FormWorkloadSequencing>
    {
        private int initialized = -1;
        private GridSelectionDescription _workloadGridSelection = new GridSelectionDescription();
        private GridSelectionDescription _resourceGridSelection = new GridSelectionDescription();
        private GridSelectionDescription _workstationGridSelection = new GridSelectionDescription();
        private int _defaultTimeGap = 5;
        /// <summary>
        /// Start as an empty range (MaxValue to MinValue), so on the first call _firstDateTime &gt;
        /// from always holds and the workload table is loaded.
        /// </summary>
        private DateTime _firstDateTime = DateTime.MaxValue;
        private DateTime _lastDateTime = DateTime.MinValue;
        /// <summary>
        /// Resource ids the cached _Workload_Table was loaded for; _pcsids holds the production ids
        /// the cached monitor table was loaded for.
        /// </summary>
        private List<int> _rscids = new List<int>();
        private List<int> _pcsids = new List<int>();

        /// <summary>
        /// Keeps _SelectedAppointmentView and _CurrentWorkloadRow set or cleared together, and
        /// returns true only when the view exists and its appointment Tag is a Workload_Row.
        /// </summary>
        private bool GetSelectedWorkload(AppointmentView appView)
        {
            if (appView == null)
            {
                _SelectedAppointmentView = null;
                _CurrentWorkloadRow = null;
                return false;
            }
            var wkl = appView.Appointment.Tag as Workload_Row;
            if (wkl == null)
            {
                // The appointment is not backed by a workload, so its selection is cleared to
                // match the cleared fields.
                appView.IsSelected = false;
                _SelectedAppointmentView = null;
                _CurrentWorkloadRow = null;
                return false;
            }
            _SelectedAppointmentView = appView;
            _CurrentWorkloadRow = wkl;
            return true;
        }

        /// <summary>
        /// Takes the RSC_ID of the first workstation row whose WS_ID matches, then returns the
        /// resources whose RSC_PID equals it. Example: workstation 7 has RSC_ID 3 and resources 10
        /// and 11 have RSC_PID 3, giving [10, 11]. With no such resources the result is [3]. An
        /// unknown workstation gives an empty list.
        /// </summary>
        private List<int> GetInterestRessourceIds(int wsId)
        {
            var rscId = -1;
            var rscIds = new List<int>();
            var wsRow = _Ws_Table.Where(w => w.WS_ID.ToInt32() == wsId).FirstOrDefault();
            if (wsRow != null)
            {
                rscId = wsRow.RSC_ID.ToInt32();
                var linkedResources =
                    _CpyResourceTable.Where(a => a.RSC_PID.ToInt32(0) == rscId)
                        .Select(a => a.RSC_ID.ToInt32()).ToList();
                // Linked resources take precedence; the workstation's own resource is used only
                // when there are none and its id is positive.
                if (linkedResources != null && linkedResources.Count > 0)
                    rscIds.AddRange(linkedResources);
                else if (rscId > 0)
                    rscIds.Add(rscId);
            }
            return rscIds;
        }

        /// <summary>
        /// Throws for a null grid row but returns null when the bound item is not a NormeLin.Row.
        /// </summary>
        private static DataRow? GetRow(DataGridViewRow? dataGridViewRow)
        {
            if (dataGridViewRow == null)
            {
                throw new ArgumentNullException(nameof(dataGridViewRow));
            }
            var row = dataGridViewRow.DataBoundItem as NormeLin.Row;
            return row?.DataRow;
        }

        private double GetTimeGapForRscResults(Resource_Row r)
        {
            return r.RSC_TIME_GAP.ToDouble(_defaultTimeGap);
        }

        /// <summary>
        /// Fonction to call when a drag and drop operation is performed on
        /// an unplanned workload
        /// </summary>
        /// <param name="wkl">unplanned workload</param>
        private void RescheduleUnplannedWorkload(Workload_Row wkl)
        {
            // Plans the workload at its own stored start date, then sets WKL_STA to 1 after
            // SetWorkloadPlanned has run.
            SetWorkloadPlanned(wkl, wkl.WKL_DATE_START.ToDateTime(true));
            wkl.WKL_STA = 1;
        }

        /// <summary>
        /// Get datasources for processing all workloads between selected dates
        /// </summary>
        /// <param name="rscIds">Selected ressources</param>
        /// <param name="from">Date to show from</param>
        /// <param name="to">Date to show to</param>
        /// <param name="forceReload">Force reloading of the datas</param>
        private WorkloadAndMonitors? GetWorkloadsAndMonitorsForProcessingSelected(List<int> rscIds, DateTime from, DateTime to,
            bool forceReload)
        {
            // Resetting to the empty-range sentinels and empty id lists makes the reload test
            // below succeed.
            if (forceReload)
            {
                _firstDateTime = DateTime.MaxValue;
                _lastDateTime = DateTime.MinValue;
                _pcsids.Clear();
                _rscids.Clear();
            }
            // Reloads when the request reaches outside the cached range or the resource set
            // differs. Example: cached 1st to 10th, a request for the 3rd to the 8th with the same
            // ids reuses the table, but a request for the 3rd to the 12th reloads. After a reload
            // the cached range is exactly from to to, so the returned table may cover more than a
            // later, narrower request.
            if (_firstDateTime > from || _lastDateTime < to || rscIds.Count != _rscids.Count ||
                rscIds.Intersect(_rscids).Count() != rscIds.Count)
            {
                // Pending edits are saved before the table is detached and replaced. The button
                // updates go through Form.Invoke so they run on the thread that owns the form.
                if (hasUnsavedDatas)
                {
                    SpDatabase.Save();
                    Form.Invoke(new Action(() =>
                    {
                        Enable_BtnSave(false);
                        Enable_BtnCancel(false);
                    }));
                }
                // The old table is removed before the reference is replaced and the new one is
                // added afterwards, so SpDatabase tracks only the current workload table.
                SpDatabase.Remove(_Workload_Table);
                _rscids.Clear();
                _rscids.AddRange(rscIds);
                _firstDateTime = from;
                _lastDateTime = to;
                _Workload_Table = Workload_Factory.GetForRscIdListBetweenDates(rscIds, from, to);
                SpDatabase.Add(_Workload_Table);
            }
            // Distinct production ids of the loaded workloads drive the monitor reload below.
            var productionIds = _Workload_Table.Select(w => w.PCS_ID.ToInt32()).Distinct().ToList();
            // Because productionIds is distinct, an equal count and a full intersection mean the
            // same set. Example: cached [4, 5] and loaded [5, 4] reuse the monitors, while loaded
            // [4, 6] reloads them.
            if (productionIds.Intersect(_pcsids).Count() != productionIds.Count ||
                productionIds.Count != _pcsids.Count)
            {
                _Processing_Monitor_Table = Processing_Monitor_Factory.GetByPcsIds(productionIds);
                _pcsids.Clear();
                _pcsids.AddRange(productionIds);
                // Maps PCS_ID to MEF_ID; ToDictionary throws if the query returns the same PCS_ID
                // twice.
                _processingMefChkProd = Processing_Factory.GetProcessingMefChkProd(productionIds).AsEnumerable().ToDictionary(r => r[Workload_BaseDesc.ColPCS_ID].ToInt32(), r=> r[Workload_BaseDesc.ColMEF_ID].ToInt32());
            }
            // Bundles the cached tables; the same fields are returned whether or not anything was
            // reloaded.
            return new WorkloadAndMonitors
            {
                Worloads = _Workload_Table,
                ProcessingMonitors = _Processing_Monitor_Table,
                ProcessingMefChkProd = _processingMefChkProd
            };
        }

        /// <summary>
        /// Each property reads or writes the column matching its own name. The constructors start
        /// empty, wrap an existing DataRow, or take a DataTable.
        /// </summary>
        public class BarRow : NormeLin.Row
        {
            public object? WS_NAM { get => GetPropertyValue(nameof(WS_NAM)); set => SetPropertyValue(value, nameof(WS_NAM)); }
            public object? MEF_NAM { get => GetPropertyValue(nameof(MEF_NAM)); set => SetPropertyValue(value, nameof(MEF_NAM)); }
            public object? NES_BON { get => GetPropertyValue(nameof(NES_BON)); set => SetPropertyValue(value, nameof(NES_BON)); }
            public object? BAR_IDT { get => GetPropertyValue(nameof(BAR_IDT)); set => SetPropertyValue(value, nameof(BAR_IDT)); }
            public object? PRF_NAM { get => GetPropertyValue(nameof(PRF_NAM)); set => SetPropertyValue(value, nameof(PRF_NAM)); }
            public object? MAT_NAM { get => GetPropertyValue(nameof(MAT_NAM)); set => SetPropertyValue(value, nameof(MAT_NAM)); }
            public object? PCS_TIM { get => GetPropertyValue(nameof(PCS_TIM)); set => SetPropertyValue(value, nameof(PCS_TIM)); }
            public object? PCS_QTY { get => GetPropertyValue(nameof(PCS_QTY)); set => SetPropertyValue(value, nameof(PCS_QTY)); }
            public object? PRD_QTY { get => GetPropertyValue(nameof(PRD_QTY)); set => SetPropertyValue(value, nameof(PRD_QTY)); }
            public object? SEQ_QTY { get => GetPropertyValue(nameof(SEQ_QTY)); set => SetPropertyValue(value, nameof(SEQ_QTY)); }
            public BarRow() : base() { }
            public BarRow(DataRow dtRow) : base(dtRow) { }
            public BarRow(DataTable dt) : base(dt) { }
        }

        /// <summary>
        /// Typed table of BarRow built over an SP_DataTable.
        /// </summary>
        public class BarTable : NormeLin.Table<BarRow>
        {
            public BarTable(NormeLin.SP_DataTable dt) : base(dt) { }
        }

        /// <summary>
        /// Same pattern as BarRow, but carries COM_NAM and PCE_NAM in place of NES_BON and BAR_IDT.
        /// </summary>
        public class PartRow : NormeLin.Row
        {
            public object? WS_NAM { get => GetPropertyValue(nameof(WS_NAM)); set => SetPropertyValue(value, nameof(WS_NAM)); }
            public object? MEF_NAM { get => GetPropertyValue(nameof(MEF_NAM)); set => SetPropertyValue(value, nameof(MEF_NAM)); }
            public object? COM_NAM { get => GetPropertyValue(nameof(COM_NAM)); set => SetPropertyValue(value, nameof(COM_NAM)); }
            public object? PCE_NAM { get => GetPropertyValue(nameof(PCE_NAM)); set => SetPropertyValue(value, nameof(PCE_NAM)); }
            public object? PRF_NAM { get => GetPropertyValue(nameof(PRF_NAM)); set => SetPropertyValue(value, nameof(PRF_NAM)); }
            public object? MAT_NAM { get => GetPropertyValue(nameof(MAT_NAM)); set => SetPropertyValue(value, nameof(MAT_NAM)); }
            public object? PCS_TIM { get => GetPropertyValue(nameof(PCS_TIM)); set => SetPropertyValue(value, nameof(PCS_TIM)); }
            public object? PCS_QTY { get => GetPropertyValue(nameof(PCS_QTY)); set => SetPropertyValue(value, nameof(PCS_QTY)); }
            public object? PRD_QTY { get => GetPropertyValue(nameof(PRD_QTY)); set => SetPropertyValue(value, nameof(PRD_QTY)); }
            public object? SEQ_QTY { get => GetPropertyValue(nameof(SEQ_QTY)); set => SetPropertyValue(value, nameof(SEQ_QTY)); }
            public PartRow() : base() { }
            public PartRow(DataRow dtRow) : base(dtRow) { }
            public PartRow(DataTable dt) : base(dt) { }
        }

        /// <summary>
        /// Typed table of PartRow built over an SP_DataTable.
        /// </summary>
        public class PartTable : NormeLin.Table<PartRow>
        {
            public PartTable(NormeLin.SP_DataTable dt) : base(dt) { }
        }

        /// <summary>
        /// Same pattern as BarRow, but carries BDL_ORD in place of BAR_IDT.
        /// </summary>
        public class BundleRow : NormeLin.Row
        {
            public object? WS_NAM { get => GetPropertyValue(nameof(WS_NAM)); set => SetPropertyValue(value, nameof(WS_NAM)); }
            public object? MEF_NAM { get => GetPropertyValue(nameof(MEF_NAM)); set => SetPropertyValue(value, nameof(MEF_NAM)); }
            public object? NES_BON { get => GetPropertyValue(nameof(NES_BON)); set => SetPropertyValue(value, nameof(NES_BON)); }
            public object? BDL_ORD { get => GetPropertyValue(nameof(BDL_ORD)); set => SetPropertyValue(value, nameof(BDL_ORD)); }
            public object? PRF_NAM { get => GetPropertyValue(nameof(PRF_NAM)); set => SetPropertyValue(value, nameof(PRF_NAM)); }
            public object? MAT_NAM { get => GetPropertyValue(nameof(MAT_NAM)); set => SetPropertyValue(value, nameof(MAT_NAM)); }
            public object? PCS_TIM { get => GetPropertyValue(nameof(PCS_TIM)); set => SetPropertyValue(value, nameof(PCS_TIM)); }
            public object? PCS_QTY { get => GetPropertyValue(nameof(PCS_QTY)); set => SetPropertyValue(value, nameof(PCS_QTY)); }
            public object? PRD_QTY { get => GetPropertyValue(nameof(PRD_QTY)); set => SetPropertyValue(value, nameof(PRD_QTY)); }
            public object? SEQ_QTY { get => GetPropertyValue(nameof(SEQ_QTY)); set => SetPropertyValue(value, nameof(SEQ_QTY)); }

            public BundleRow() : base() { }
            public BundleRow(DataRow dtRow) : base(dtRow) { }
            public BundleRow(DataTable dt) : base(dt) { }
        }

        /// <summary>
        /// Typed table of BundleRow built over an SP_DataTable.
        /// </summary>
        public class BundleTable : NormeLin.Table<BundleRow>
        {
            public BundleTable(NormeLin.SP_DataTable dt) : base(dt) { }
        }
    }
}
