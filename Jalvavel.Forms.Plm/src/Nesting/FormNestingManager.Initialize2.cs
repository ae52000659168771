/*
 * Sets up a nesting form after its tables are loaded. Tables go to the stock tree view and
 * progress views. The part, stock and optimize-cutting binding sources are bound and their current
 * rows become the starting selections. Toolbar buttons and combo boxes are enabled or shown from
 * the read-only flag, the nesting type and the installed modules. The display-unit buttons are
 * set. Last, the stock may be refilled and rebound to the views.
 */
#region Using directives
using System;

using System.Windows.Forms;

using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Storage;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Nestbar_Type;

using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nestdet_Ws_Tool;
using NormeLin.Plm.StockView;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.PlateNesting;

using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;

using ValvoNia.Cad;


using Jalvavel.Forms;
using Jalvavel.Forms.Data;

using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Nesting;

using ValvoNia.Cn;

using ValvoNia.Single;
using ValvoNia.Base.Collections;
using ValvoNia.UI;
using Jalvavel.Logic;
using ZalneBex;

using Newtonsoft.Json;

using Jalvavel.Pni;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using ValvoNia.Services.Cad;
using Jalvavel.Forms.Plm.Plan;
using Newtonsoft.Json.Serialization;
using ValvoNia.Base.Module;
using ValvoNia.Cad.Geometry;
using ValvoNia.Base.Exceptions;
using System.Transactions;
using VelviLor;
using Core = ValvoNia;

#endregion

namespace Jalvavel.Forms.Plm.Nesting
{
    #region "FormNestingManager<T>"

    /// <summary>Base class for the nesting forms.</summary>
    public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
    {
        private void Initialize2(ValvoNia.Base.Enums.Unite displayUnit)
        {
            // The config file is loaded first, before any table is given to the tree views.
            this.LoadConfigFile();

            //definition de la source des panels du nesting   
            this.treeViewStock.TreatmentTable = treatmentTable;
            this.treeViewStock.CountryTable = countryTable;

            this.treeViewStock.NestingType = nestingType;

            this.treeViewStock.NestDetTable = nestdetTable;
            this.treeViewStock.StorageTable = storageTable;
            this.treeViewStock.MaterialTable = materialTable;
            this.treeViewStock.ProfileTable = profileTable;
            // Initialize runs only after the nesting type and all six tables are set on the tree
            // view.
            this.treeViewStock.Initialize();

            // The stock progress view may be absent. When it exists, it gets its profile and
            // material tables before it is reset.
            this.tvNestingProgress.ProfileTable = profileTable;

            if (this.tvNestingProgressStock != null)
            {
                this.tvNestingProgressStock.ProfileTable = profileTable;
                this.tvNestingProgressStock.MaterialTable = materialTable;
                this.tvNestingProgressStock.ResetManager();
            }


            this.tvNestingProgress.ResetManager();

            // isLoading stays false while the storage flag and stock view table are set and the
            // handlers are attached. It is set back to true once the grid's Function is assigned.
            this.isLoading = false;
            //mis avant Fillstocktable 
            this.stockViewTable.GestStorage = this.storageTable.Count > 0;

            this.treeViewStock.NestDorrevikViewTable = this.stockViewTable;

            this.optimizeCuttingManager.OptimizeCuttingViewTable = this.optimizeCuttingViewTable;

            // The handlers are attached after NestDorrevikViewTable is assigned, so the initial binding
            // of the view does not raise them.
            this.treeViewStock.BsStockCurrentChanged += new EventHandler(treeViewStock_StockSelectionChanged);
            this.treeViewStock.BsStockListChanged += new ListChangedEventHandler(BsStockListChanged);

            //définir le gridview
            this.treeViewStock.DataGridView.Function = Function;
            this.isLoading = true;

            // The selected stock row is taken from the tree view's current binding item. With no
            // binding source or no current item, it is null.
            if (this.treeViewStock.BsStock != null && this.treeViewStock.BsStock.Current != null)
            {
                this.selectedNeststkRow = (this.treeViewStock.BsStock.Current as StockViewRow).NestDorrevikRow;
            }
            else
            {
                this.selectedNeststkRow = null;
            }

            this.currentNestingPreviewPanel.SetReadOnly(this.isReadOnly);

            // In read-only mode, the optimize-cutting and part grids get a new default Function
            // object instead of the form's Function.
            Function fun = Function;
            if (this.isReadOnly)
            {
                fun = new Core.Base.Function();
                dgvOptimizeCutting.Function = fun;
                dgvPart.Function = fun;
            }
            this.bsPart.DataSource = this.nestdetTable;
            this.bsStock.DataSource = this.nestDorrevikTable;
            this.bsOptimizeCutting.DataSource = this.optimizeCuttingViewTable;
            // The "as" cast gives null when the binding source has no current item. The selected
            // cutting item is cleared before UpdateCurrentOptimizeCutting runs.
            this.selectedOptimizeCutting = this.bsOptimizeCutting.Current as OptimizeCutting;
            this.selectedOptimizeCuttingItem = null;
            this.UpdateCurrentOptimizeCutting();
            // Casting a null Current to Nestdet_Row gives null, so an empty part table leaves no
            // selected part row.
            this.selectedNesdetRow = (Nestdet_Row)this.bsPart.Current;
            this.treeViewStock.SetReadOnly(this.isReadOnly);

            ((FormNesting)Form).btnCut.Enabled = !isReadOnly;

            // On a linear nesting form with the ManualSectionNesting module, the auto button is
            // disabled even when editing is allowed. Every other form enables it unless read-only.
            if (Form is FormLinearNesting)
            {
                if (ModuleManager.Manager.HaveModule(Core.Base.Features.ManualSectionNesting))
                    ((FormNesting)Form).btnAuto.Enabled = false;
                else
                    ((FormNesting)Form).btnAuto.Enabled = !isReadOnly;
            }
            else
                ((FormNesting)Form).btnAuto.Enabled = !isReadOnly;

            ((FormNesting)Form).btnImport.Enabled = !isReadOnly;
            
            ((FormNesting)Form).btnOptimize.Enabled = !isReadOnly;
            ((FormNesting)Form).btnUpdateRiblonMax.Enabled = !isReadOnly;
            ((FormNesting)Form).btnPriority.Enabled = !isReadOnly;
            ((FormNesting)Form).btnUnLock.Enabled = !isReadOnly;
            ((FormNesting)Form).btnCutToLength.Enabled = !isReadOnly;
            ((FormNesting)Form).btnLock.Enabled = !isReadOnly;
            ((FormNesting)Form).btnProperty.Enabled = !isReadOnly;
            ((FormNesting)Form).btnExportDorrevik.Enabled = !isReadOnly;
            ((FormNesting)Form).btnLockNesting.Enabled = !isReadOnly;
            ((FormNesting)Form).btnUnlockNesting.Enabled = !isReadOnly;
            ((FormNesting)Form).btnFeedbackMonitorNesting.Enabled = !isReadOnly;
            ((FormNesting)Form).btnFeedbackMonitorNestingItem.Enabled = !isReadOnly;
            ((FormNesting)Form).btnAddQuantityToNestDet.Enabled = !isReadOnly;
            ((FormNesting)Form).btnAddCatalogPart.Enabled = !isReadOnly;
            ((FormNesting)Form).iiGroup.Enabled = !isReadOnly;
            ((FormNesting)Form).cbRegroupPart.Enabled = !isReadOnly;
            ((FormNesting)Form).cbRegroupPhase.Enabled = !isReadOnly;
            ((FormNesting)form).cbSelectBarTypology.Enabled = !isReadOnly;
            ((FormNesting)Form).cbSelectBarMaterial.Enabled = !isReadOnly;
            ((FormNesting)Form).cbSelectWorkstation.Enabled = !isReadOnly;
            ((FormNesting)Form).cbSelectBarWorkstation.Enabled = !isReadOnly;

            ((FormNesting)Form).lblSelectBarWorkstation.Visible = (nestingType != NestingType.BarRecursive && !nestingAfterProduction);
            ((FormNesting)Form).cbSelectBarMaterial.Visible = (nestingType == NestingType.BarRecursive);
            ((FormNesting)Form).cbSelectBarWorkstation.Visible = !nestingAfterProduction;

            // UseSumAuto is called on the part table before the nesting view is refreshed.
            this.nestdetTable.UseSumAuto();
            this.RefreshNestingView();
            this.fabjobLinkPanel.Refresh(LinkType.FabricationJobExport);
            this.nestingLinkPanel.Refresh(LinkType.Nesting);
            // The link panel must be refreshed first, because the export button is shown only when
            // it has at least one sub item.
            this.nestingLinkPanel.BtnExport.Visible = this.nestingLinkPanel.BtnExport.SubItems.Count > 0;

            // The preview panel gets the nesting row and Function only when drawing status or
            // revision management is on. Its fabjob row is always the first row of the fabjob
            // table.
            if (Param.DrawingStatus || Param.MefGestionRevision)
            {
                generalNestingPreviewPanel.NestingRow = nestingRow;
                generalNestingPreviewPanel.Function = Function;
            }
            generalNestingPreviewPanel.FabjobRow = fabjobTable.GetFirst();
            partSelection = null;
            stockSelection = null;

            ((FormNesting)Form).btnFeedbackMonitorNesting.Visible = Core.Base.Module.ModuleManager.Manager.HaveModule(Core.Base.Features.ProductionManager);
            ((FormNesting)Form).btnFeedbackMonitorNesting.Enabled = false;
            // This overrides the read-only Enabled value set earlier. The button starts disabled
            // and is enabled only in edit mode, and only when at least one cutting has bars left,
            // a positive BAR_EXP and a positive BAR_ID. For example, a cutting with 2 bars left,
            // BAR_EXP 1 and BAR_ID 15 enables it, and the loop stops at that match.
            if (((FormNesting)Form).btnFeedbackMonitorNesting.Visible)
            {
                if (!this.isReadOnly)
                    foreach (OptimizeCutting o in this.optimizeCuttingViewTable.OptimizeCuttingList)
                    {
                        if (o.GetNestBarLeftQty() > 0 && o.NestBarRow.BAR_EXP.ToInt32() > 0 && o.NestBarRow.BAR_ID.ToInt32(-1) > 0)
                        {
                            ((FormNesting)Form).btnFeedbackMonitorNesting.Enabled = true;
                            break;
                        }
                    }
            }
            // The typology column, label and combo box are shown only when at least one bar
            // typology row exists.
            currentNestingPreviewPanel.ShowTypologyBar = nestbarTypeTable.Count > 0;
            ((FormNesting)form).lblTypology.Visible = nestbarTypeTable.Count > 0;
            ((FormNesting)form).cbSelectBarTypology.Visible = nestbarTypeTable.Count > 0;

            if (nestbarTypeTable.Count > 0)
            {
                ((FormNesting)form).cbSelectBarTypology.Items.Clear();

                ((FormNesting)form).cbSelectBarTypology.ComboBoxEx.ValueMember = "ID";
                ((FormNesting)form).cbSelectBarTypology.ComboBoxEx.DisplayMember = "TAG_VALUE";

                // Rows are added after ValueMember and DisplayMember are set, so each item shows
                // TAG_VALUE and is keyed by ID.
                foreach (NormeLin.Base.Nestbar_Type.Nestbar_Type_Row row in nestbarTypeTable)
                {
                    ((FormNesting)form).cbSelectBarTypology.Items.Add(row);
                }
            }

            //mis avant FillStockTable
            if (displayUnit != Unite.Null)
            {// not set
                ((FormNesting)Form).btnSetUnitDefault.Checked = false;
                // When a display unit is given, the default-unit button is unchecked. Metric or
                // imperial checks its own button, and any other value checks neither. The cost
                // display then switches to the unit returned by GetCurrentStoredUM(false), not to
                // the displayUnit argument.
                switch (displayUnit)
                {
                    // current display unit
                    case (Unite.Metrique):
                        // le cours actuel s'affiche en metrique
                        ((FormNesting)Form).btnSetUnitMetric.Checked = true;
                        break;
                    case (Unite.Imperial):
                        // le cours actuel s'affiche en imperial
                        ((FormNesting)Form).btnSetUnitImperial.Checked = true;
                        break;
                }
                SwitchUnitDisplayCost(GetCurrentStoredUM(false));
            }

            // Reloads the stock only when the nesting has an export link and a non-zero NES_DORREVIK
            // value. It runs after the unit switch above, so the refilled stock table is built
            // with the chosen display unit. It then rebinds the tree view and stock binding source
            // to the refreshed tables.
            if (this.lnkIdExport > 0 && this.nestingRow.NES_DORREVIK.ToInt32() > 0)
            {
                // The stock table is refilled with the argument false.
                FillStockTable(false);
                // The stock view rows are rebuilt from the refilled nestDorrevikTable. The storage
                // flag is computed again, as in the first setup.
                this.stockViewTable.UpdateNeststkTable(nestDorrevikTable);
                this.stockViewTable.GestStorage = storageTable.Count > 0;
                // Assigning the view table again makes the tree view pick up the rebuilt rows. The
                // stock binding source is also pointed at the refilled table.
                this.treeViewStock.NestDorrevikViewTable = this.stockViewTable;
                this.bsStock.DataSource = this.nestDorrevikTable;
                // ResetBindings(false) makes controls bound to the optimize-cutting source reread
                // their values without treating the list schema as changed.
                this.bsOptimizeCutting.ResetBindings(false);
            }
        }
    }

    #endregion
}
