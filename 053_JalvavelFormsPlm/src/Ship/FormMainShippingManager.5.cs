using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Enums;
using ValvoNia.Enums;
using ValvoNia.Utilities;
using ValvoNia.Utilities.Extensions;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm;
using NormeLin.Plm.Enums;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Logic;
using Jalvavel.Processes.Plm;
using ValvoNia;
using ValvoNia.Base;
using NormeLin.Model;
using Jalvavel.Fnc;
using Jalvavel.Fnc.Enums;
using Jalvavel.Hmi;
using ZalneBex.Enums;
using Jalvavel.Pni;
using TeldaRia;
using Jalvavel.Edition;
using NormeLin.Base.Items;
using NormeLin.Enums;
using TeldaRia.PublicState;
using ElnoRa.Data.Alridex;
using NormeLin.Base.Template;
using NormeLin.Plm.Logistics;
using ElnoRa.Data.Alridex.Ship;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        #region Eventi

        protected override void UnhandleEvents()
        {
            // The base class detaches its own handlers first, then this override removes those
            // added for this screen.
            base.UnhandleEvents();
            form.dgvProjectFilter.LoadingDataAuto -= srn;
            form.dgvProjectFilter.LoadDataAutoCompleted -= sro;
            form.dgvProjectFilter.BeginLoadDataAuto -= srm;
            form.dgvCustomerFilter.LoadDataAutoCompleted -= srr;
            form.dgvCustomerFilter.LoadingDataAuto -= srq;
            form.dgvCustomerFilter.BeginLoadDataAuto -= srp;
            form.dgvMefFilter.LoadDataAutoCompleted -= sru;
            form.dgvMefFilter.LoadingDataAuto -= srt;
            form.dgvMefFilter.BeginLoadDataAuto -= srs;
            form.dgvSubcontractorFilter.BeginLoadDataAuto -= srv;
            form.dgvSubcontractorFilter.LoadDataAutoCompleted -= srx;
            form.dgvSubcontractorFilter.LoadingDataAuto -= srw;
            // Several handlers (suj, suh, sud, sui, suf, sug) are shared by more than one grid.
            // Each grid must detach them separately, because removing one subscription leaves the
            // others in place. Removing a handler that was never added does nothing.
            form.dgvCarriages.DataGridViewKeyPressEnter -= stg;
            form.dgvCarriages.CellBeginEdit -= stc;
            form.dgvComposition.DataGridViewKeyPressEnter -= suj;
            form.dgvComposition.CellDoubleClick -= suh;
            form.dgvComposition.CellFormatting -= sud;
            form.dgvComposition.CellBeginEdit -= sts;
            form.carriageStateFilterSelector.ValueChanged -= src;
            form.dgvShipments.EndRowsRemoved -= stx;
            form.dgvShipments.UserDeletingRow -= sua;
            form.dgvShipments.SelectionChanged -= stz;
            form.btnShipmentCopyToOtherShipment.Click -= sqa;
            form.btnShipmentCopyToOtherSubcontractor.Click -= spz;
            form.dgvCarriages.CellEndEdit -= std;
            form.dgvCarriages.CellDoubleClick -= ste;
            form.dgvCarriages.ClickBtnNew -= sta;
            form.dgvCarriages.BeginLoadDataAuto -= sry;
            form.dgvCarriages.LoadDataAutoCompleted -= ssa;
            form.dgvCarriages.LoadingDataAuto -= srz;
            form.dgvCarriages.EndRowsRemoved -= stf;
            form.dgvPackages.LoadDataAutoCompleted -= sso;
            form.dgvPackages.LoadingDataAuto -= ssn;
            form.dgvPackages.DataGridViewDragStart -= suf;
            form.dgvPackages.DragOver -= sug;
            form.dgvAssemblies.DataGridViewKeyPressEnter -= suj;
            form.dgvAssemblies.CellDoubleClick -= suh;
            form.dgvAssemblies.CellContentClick -= sui;
            form.dgvAvailableShipments.DataGridViewDragStart -= ssy;
            form.dgvAvailableShipments.DragOver -= ssz;
            form.dgvAvailableShipments.CurrentRowChanged -= stb;
            form.dgvPackages.DataGridViewKeyPressEnter -= suj;
            form.dgvPackages.CellDoubleClick -= suh;
            form.dgvPackages.CellFormatting -= sud;
            form.dgvPackages.BeginLoadDataAuto -= ssm;
            form.dgvCarriages.UserDeletingRow -= sth;
            form.dgvCarriages.BeforeDelete -= sti;
            form.dgvCarriages.SelectionChanged -= stj;
            form.dgvShipments.DataGridViewKeyPressEnter -= sty;
            form.dgvShipments.CellBeginEdit -= stp;
            form.dgvShipments.CellEndEdit -= stq;
            form.dgvShipments.CellDoubleClick -= stu;
            form.dgvShipments.CellFormatting -= sud;
            form.dgvShipments.ClickBtnNew -= stn;
            form.dgvShipments.BeginLoadDataAuto -= ssb;
            form.dgvShipments.LoadDataAutoCompleted -= ssd;
            form.dgvShipments.LoadingDataAuto -= taltanor;
            form.dgvShipments.DragDrop -= stw;
            form.dgvShipments.DragOver -= stv;
            form.dgvComposition.BeforeDelete -= suc;
            form.dgvComposition.Load -= suk;
            form.dgvComposition.CurrentRowChanged -= tbp;
            form.dgvAvailableShipments.CellFormatting -= sud;
            form.dgvAvailableShipments.BeginLoadDataAuto -= ssj;
            form.dgvAvailableShipments.LoadDataAutoCompleted -= ssl;
            form.dgvAvailableShipments.LoadingDataAuto -= ssk;
            form.tsBtnSave.EnabledChanged -= srf;
            form.dgvAssemblies.CurrentRowChanged -= tbq;
            form.dgvParts.DataGridViewKeyPressEnter -= suj;
            form.dgvParts.CellDoubleClick -= suh;
            form.dgvParts.CellContentClick -= sui;
            form.dgvParts.CellFormatting -= sud;
            form.dgvParts.BeginLoadDataAuto -= sss;
            form.dgvParts.LoadDataAutoCompleted -= ssu;
            form.dgvAssemblies.CellFormatting -= sud;
            form.dgvAssemblies.BeginLoadDataAuto -= ssp;
            form.dgvAssemblies.LoadDataAutoCompleted -= ssr;
            form.dgvAssemblies.LoadingDataAuto -= ssq;
            form.dgvAssemblies.DataGridViewDragStart -= suf;
            form.dgvAssemblies.DragOver -= sug;
            form.dgvAssemblies.Load -= sul;
            form.dgvComposition.CellEndEdit -= stt;
            form.dgvComposition.BeginLoadDataAuto -= ssg;
            form.dgvComposition.LoadDataAutoCompleted -= ssi;
            form.dgvComposition.LoadingDataAuto -= ssh;
            form.dgvComposition.DragDrop -= stm;
            form.dgvComposition.DragOver -= stl;
            form.dgvComposition.EndRowsRemoved -= sub;
            form.dgvParts.LoadingDataAuto -= sst;
            form.dgvParts.DataGridViewDragStart -= suf;
            form.dgvParts.DragOver -= sug;
            form.dgvParts.Load -= sun;
            form.dgvParts.CurrentRowChanged -= tbt;
            form.dgvBars.CellContentClick -= sui;
            form.dgvBars.BeginLoadDataAuto -= ssv;
            form.dgvBars.LoadingDataAuto -= ssw;
            form.dgvBars.LoadDataAutoCompleted -= ssx;
            form.dgvBars.DataGridViewDragStart -= suf;
            form.dgvBars.DragOver -= sug;
            // Both explorer events use the same handler, sve, so both lines are needed to fully
            // release it.
            form.shipExplorer.SelectionChanged -= sve;
            form.shipExplorer.NodeDoubleClick -= sve;
            form.shipExplorer.EndLoad -= svg;
            form.spTabStrip1.SelectedTabChanged -= srg;
            form.spTabStrip1.SelectedTabChanging -= srh;
            snz.DataReqired -= svi;
            snz.ProgressCompleted -= svm;
            soa.DataRequired -= svn;
            soa.EndLoad -= svo;
            Form.btnShowIncomingCarriage.CheckedChanged -= sqp;
            Form.projectMgrStateFilterSelector.ValueChanged -= sqf;
            form.bsProject.CurrentItemChanged -= suv;
            form.bsCustomer.CurrentItemChanged -= suu;
            form.bsFabJobTable.CurrentItemChanged -= suw;
            form.bsCarriageTable.CurrentItemChanged -= suy;
            form.bsShipmentTable.CurrentItemChanged -= suz;
            form.bsShipmentDetTable.CurrentItemChanged -= sva;
            form.bsSubcontractorTable.CurrentItemChanged -= sux;
            form.barManager.ActiveDockContainerChanged -= tbu;
            form.btnCmShpStatusChecked.Click -= srb;
            form.cmbCarriages.PopupOpen -= srd;
            form.cmbShipments.PopupOpen -= sre;
            form.btnControl.Click -= sqi;
            form.btnCmControl.Click -= sqi;
            form.btnCmCarAssociateMef.Click -= sqs;
            form.btnPlan.Click -= sqh;
            form.btnCmCarCreateMef.Click -= sqt;
            form.btnCmCarStatusPending.Click -= sqv;
            form.btnCmCarStatusChecked.Click -= sqw;
            form.btnCmCarStatusSent.Click -= sqx;
            form.btnCmCarStatusDelivered.Click -= sqy;
            form.btnCmShpStatusPending.Click -= sqz;
            form.btnCmShpStatusPrepared.Click -= sra;
            form.btnLevelFilter.MouseDown -= sri;
            form.btnLevelCarriage.MouseDown -= srj;
            form.btnLevelShipment.MouseDown -= srk;
            // All five filter buttons share sqk, and each one is detached on its own.
            form.btnMefFilter.Click -= sqk;
            form.btnSubcontractorFilter.Click -= sqk;
            form.btnAnyFilter.Click -= sqk;
            form.btnProjectFilter.Click -= sqk;
            form.btnCustomerFilter.Click -= sqk;
            form.btnPackages.Click -= sqn;
            form.btnBarCodeInput.Click -= sqg;
            form.btnProduction.Click -= sqo;
            form.btnCmCarShowPath.Click -= squ;
            form.btnRefresh.Click -= sqq;
            form.btnEdition.Click -= sqj;
            form.btnFind.Click -= sql;
            form.btnSetQty.Click -= sqr;
            // The background workers' handlers are removed so a run still in progress does not
            // call back into this manager after it closes.
            form.bgwTreeSelection.DoWork -= svb;
            form.bgwTreeSelection.RunWorkerCompleted -= svc;
            form.bgwStateString.DoWork -= svp;
            form.bgwStateString.RunWorkerCompleted -= svq;
            // SpDatabase is referenced through its type name rather than through form. Detaching
            // here stops it from keeping this manager reachable after the screen closes.
            SpDatabase.BeforeSave -= spx;
        }

        #endregion


        #region InitializeManager

        public override void Load()
        {
            base.Load();
        }


        #endregion

        #region Dispose

        public override bool Dispose()
        {
            // Cleanup runs only when the base class reports that it really disposed. Otherwise
            // this manager is left untouched and the same result is returned.
            var disposed = base.Dispose();
            try
            {
                if (disposed)
                {
                    // sox is set before the window is released, so the flag is already true while
                    // the rest of the cleanup runs.
                    sox = true;
                    if (snj != null)
                    {
                        // The FormClosed handler is detached before Dispose so sqm is no longer
                        // tied to a window being torn down. The field is then nulled so a second
                        // Dispose call skips this block.
                        snj.FormClosed -= sqm;
                        snj.Dispose();
                        snj = null;
                    }

                    tbg();
                }
            }
            catch (Exception e)
            {
                // Errors during cleanup are logged and swallowed, so Dispose still returns the
                // base result to the caller.
                Log.WriteLog(LogEventType.Error, "009 - FiXcDisposed: " + e.Message);
            }

            return disposed;
        }

        #endregion

        #region Metodi privati

        private void FilterProjectsBySelectedState()
        {
            var selectedValue = Form.projectMgrStateFilterSelector.GetSelectedValues();

            FilterProjectsByState(selectedValue);
        }


        /// <summary>
        /// The clause is built from the state property name so it can be found and replaced later
        /// inside the combined filter. A null selection leaves the clause null, which removes any
        /// state condition instead of adding one.
        /// </summary>
        private void FilterProjectsByState(DrawingStatus[] selectedValue)
        {
            // The selector is disabled while filtering so its own ValueChanged cannot start a
            // second pass before this one finishes; the finally block always turns it back on.
            Form.projectMgrStateFilterSelector.Enabled = false;
            try
            {
                string clause = null;
                var filteredProperty = nameof(Project.state);

                if (!selectedValue.IsNull())
                {
                    clause = $"{filteredProperty} IN " + selectedValue.ToStringClause() + " ";
                }

                var clauses = new List<string>();
                if (!string.IsNullOrWhiteSpace(smg.Filter))
                {
                    // The existing filter is treated as clauses joined by " AND ". For example, "a
                    // = 1 AND state IN (x)" with a new selection becomes "a = 1 AND state IN (y)".
                    // The other clauses keep their order and the new state clause is appended at
                    // the end.
                    var clauseItems = smg.Filter.Split(new[] { " AND " }, StringSplitOptions.RemoveEmptyEntries);
                    clauses = clauseItems.Select(item => item.Trim()).ToList();
                }

                // Only the first clause whose text contains the property name is removed, so a
                // filter holds at most one state clause after each pass.
                var index = clauses.FindIndex(f => f.Contains(filteredProperty));
                if (index >= 0)
                {
                    clauses.RemoveAt(index);
                }

                if (!string.IsNullOrWhiteSpace(clause))
                {
                    clauses.Add(clause);
                }
                else
                {
                    // With no state clause, the filtered-property list is cleared instead of being
                    // left naming state.
                    filteredProperty = null;
                }

                // The project grid and the explorer receive only the state clause, not the
                // combined filter kept in smg.
                form.dgvProjectFilter.SetAdditionalFilter(clause);

                form.shipExplorer.Filter = clause;

                smg.Filter = string.Join(" AND ", clauses);
                smg.SetFilteredPropertyList(filteredProperty);

            }
            catch (Exception ex)
            {
                // On any failure the whole filter on smg is dropped, not just the state part, so
                // the view falls back to unfiltered rather than half-applied.
                smg.RemoveFilter();
                smg.SetFilteredPropertyList(null);
                Controls.MessageBox.Show(ex);
            }
            finally
            {
                Form.projectMgrStateFilterSelector.Enabled = true;
                tas();
            }


            // This runs after the finally block, so it reads the grid rows as they stand once the
            // new clause has been set. Only rows bound to a Project_Row are collected.
            var prj = new List<Project_Row>();
            foreach (var row in this.form.dgvProjectFilter.Rows)
            {
                if (row is DataGridViewRow gridRow && gridRow.DataBoundItem  is Project_Row project_Row)
                {
                    prj.Add(project_Row);
                }
            }

            // SetProgress is skipped when the grid shows no projects, so it never receives an
            // empty list.
            if (snz != null && prj.Count > 0)
            {
                snz.SetProgress(prj);
            }

            if (soa != null)
            {
                // Loading starts only when smg holds at least one item.
                if (smg != null && smg.Count > 0)
                {
                    soa.StartLoading(smg);
                }
            }
        }
        #endregion

    }
}
