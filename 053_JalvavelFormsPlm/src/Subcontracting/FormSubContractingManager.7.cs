using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Alridex.Subcontracting;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Enums;
using NormeLin.Plm.Subcontracting;
using Jalvavel.Forms.Data;


namespace Jalvavel.Forms.Plm.Subcontracting
{

    public partial class FormSubContractingManager : FormStandardManager<FormSubContracting>
    {

        protected override void FormVisible()
        {
            base.FormVisible();
            lnt();
            lmy();
            // With threaded loading, progress is reported as complete at 100 once lnt and lmy have
            // run.
            if (threadLoadingEnabled) { 
                ReportLoadingProgress(100, null); 
            }
        }

        protected override void Open(string Key)
        {
            // The key must parse as an integer through ToInt32; it is stored before base.Open so
            // the loading that base.Open starts can already read it.
            llh = Key.ToInt32();
            base.Open(Key);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.dgvFilter.LoadingDataAuto += loh;
            this.Form.dgvFilter.LoadDataAutoCompleted += loi;
            this.Form.dgvSubcontracting.LoadingDataAuto += lol;
            this.Form.dgvSubcontracting.LoadDataAutoCompleted += lom;
            this.Form.dgvFilter.BeginLoadDataAuto += log;
            this.Form.dgvSubcontracting.BeginLoadDataAuto += lok;
            this.Form.dgvSubcontracting.CellFormatting += loj;
            
            this.Form.spTabStrip1.SelectedTabChanging += lni;
            this.Form.spTabStrip1.SelectedTabChanged += lnh;

            this.Form.bsFilter.CurrentItemChanged += lod;
            this.Form.btnRefresh.Click += lnm;
            this.Form.btnFind.Click += lnn;
            this.Form.dgvSubcontracting.SelectionChanged += lnf;
            
            this.Form.btnExport.Click += lnv;

            SpDatabase.OnSaveError += lnj;

            ((EnumSelectorItem<SubcontractingGrouping>)Form.subcontractingGroupingSelector).ValueChanged += lnl;
            ((EnumSelectorItem<SubcontractingFilter>)Form.subcontractingFilterSelector).ValueChanged += lnk;
            // DrawingStatus must not change while the screen is open, or UnhandleEvents would
            // detach from the selector that was never attached.
            if (Param.DrawingStatus)
            {
                ((EnumSelectorItem<MefStatusFilter>)Form.fabjobStateFilterSelector).ValueChanged += lob;
            }else
            {
                ((EnumSelectorItem<MefArchiveStatusFilter>)Form.mefStateFilterSelector).ValueChanged += loa;
            }

            this.Form.btnEdition.Click += lns;
            (this.Form.cmbSubContracting as Bar).PopupOpen += lnx;
            // The supplier-name column may not exist, so the Enter handler is attached only when
            // it does; UnhandleEvents repeats the same null check.
            if (BuildSubcontractingColumns.dgcSubcontractingSupName != null)
            {
                BuildSubcontractingColumns.dgcSubcontractingSupName.Enter += lnz;
            }
            
            this.Form.btnAssignSubcontractor.Click += lny;

            // The shipping button is wired only when lmd is set, and UnhandleEvents tests lmd
            // again, so lmd must hold the same value for the screen's whole lifetime.
            if (lmd) {
                ((BaseItem)this.Form.btnShipping).Click += loo;
            }

            // The deferred loader is optional, so its DataRequired and EndLoad handlers are
            // attached only when it exists.
            if (lmf != null)
            {
                this.lmf.DataRequired += lor;
                this.lmf.EndLoad += los;
            }
        }

        /// <summary>
        /// Mirrors HandleEvents handler for handler; any subscription added there needs a matching
        /// removal here.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.dgvFilter.LoadingDataAuto -= loh;
            this.Form.dgvFilter.LoadDataAutoCompleted -= loi;
            this.Form.dgvSubcontracting.LoadingDataAuto -= lol;
            this.Form.dgvSubcontracting.LoadDataAutoCompleted -= lom;
            this.Form.dgvFilter.BeginLoadDataAuto -= log;
            this.Form.dgvSubcontracting.BeginLoadDataAuto -= lok;
            this.Form.dgvSubcontracting.CellFormatting -= loj;
            
            this.Form.spTabStrip1.SelectedTabChanging -= lni;
            this.Form.spTabStrip1.SelectedTabChanged -= lnh;

            this.Form.bsFilter.CurrentItemChanged -= lod;
            this.Form.btnRefresh.Click -= lnm;
            this.Form.btnFind.Click -= lnn;
            this.Form.dgvSubcontracting.SelectionChanged -= lnf;
            
            this.Form.btnExport.Click -= lnv;

            // OnSaveError is accessed through the type rather than an instance, so this handler
            // must be removed or the database keeps the controller reachable after the screen
            // closes.
            SpDatabase.OnSaveError -= lnj;

            ((EnumSelectorItem<SubcontractingGrouping>)Form.subcontractingGroupingSelector).ValueChanged -= lnl;
            ((EnumSelectorItem<SubcontractingFilter>)Form.subcontractingFilterSelector).ValueChanged -= lnk;
            if (Param.DrawingStatus)
            {
                ((EnumSelectorItem<MefStatusFilter>)Form.fabjobStateFilterSelector).ValueChanged -= lob;
            }
            else
            {
                ((EnumSelectorItem<MefArchiveStatusFilter>)Form.mefStateFilterSelector).ValueChanged -= loa;
            }
            this.Form.btnEdition.Click -= lns;
            (this.Form.cmbSubContracting as Bar).PopupOpen -= lnx;
            if (BuildSubcontractingColumns.dgcSubcontractingSupName != null)
            {
                BuildSubcontractingColumns.dgcSubcontractingSupName.Enter -= lnz;
            }
            this.Form.btnAssignSubcontractor.Click -= lny;

            if (lmd) {
                ((BaseItem)this.Form.btnShipping).Click -= loo;
            }

            if (lmf != null)
            {
                this.lmf.DataRequired -= lor;
                this.lmf.EndLoad -= los;
            }
        }

        public override bool Dispose()
        {
            // The loader is disposed only when base.Dispose returns true; otherwise this method
            // returns false and the loader is left alone.
            if (base.Dispose())
            {
                if (lmf != null)
                {
                    lmf.Dispose();
                }
                return true;
            }
            return false;
        }

        private void lot()
        {
            // The value is assigned only when it differs, so ValueChanged, and the reload it
            // drives through lnk, is not raised for no change.
            if (((EnumSelectorItem<SubcontractingFilter>)Form.subcontractingFilterSelector).Value != SubcontractingFilter.AllOpen)
                ((EnumSelectorItem<SubcontractingFilter>)Form.subcontractingFilterSelector).Value = SubcontractingFilter.AllOpen;

            Form.dgvFilter.ClearSelection();
        }

        private void lou()
        {
            // When the subcontracting tab is already selected the grid is reloaded directly;
            // otherwise selecting the tab leaves the reload to the tab-change handlers.
            if (Form.spTabStrip1.SelectedTab == this.Form.btnLevelSubContracting)
                this.Form.dgvSubcontracting.LoadDataAuto();
            else
                Form.spTabStrip1.SelectedTab = this.Form.btnLevelSubContracting;
        }
    }
}
