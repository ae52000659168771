/*
 * Once the form has loaded, this override prepares the nesting manager. It optionally enters
 * creation mode, registers every table through SpDatabase.Add, applies the nesting revision to the
 * detail tables and attaches table events to the manager's handlers. It then sets button and combo
 * box visibility from Param, the nestingAfterProduction flag, the loaded modules and the concrete
 * form type. Last, it binds bsPart to the Nestdet_Table type and calls typeNestingChanged, so that
 * call sees the tables, handlers and controls already configured.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Data;
using NormeLin;
using Jalvavel.Forms.Data;
using NormeLin.Plm;
using Jalvavel.Forms.Data.Plm;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using ValvoNia;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Ribbon;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : FormStandardManager<T>
         where T : FormNesting
    {
        #region Initialisation du formulaire

        protected override void OnLoaded()
        {
            // Undo/redo is switched off before creation mode and row modification run below.
            ActivateUndoRedo = false;
            // Only a positive iMef enters creation mode and then calls ModificationRow, in that
            // order; zero or a negative value skips both.
            if (this.iMef > 0)
            {
                SetEnCreation();
                this.ModificationRow();
            }

            // The three detail tables get a metadata MaxCount of 50; the other tables keep
            // whatever their managers already hold.
            this.nestdetTable.MetaDataManager.MaxCount = 50;
            this.nestDorrevikTable.MetaDataManager.MaxCount = 50;
            this.nestBarTable.MetaDataManager.MaxCount = 50;

            // Every table field is passed to SpDatabase.Add. Only nestdetProvisoireFileTable is
            // checked for null, so the other fields must already be assigned when this runs.
            SpDatabase.Add(this.fabjobTable);
            SpDatabase.Add(this.fabdetTable);

            SpDatabase.Add(this.nestingTable);
            SpDatabase.Add(nestdetTable);
            SpDatabase.Add(nestdetFileTable);
            if (nestdetProvisoireFileTable != null)
                SpDatabase.Add(nestdetProvisoireFileTable);
            SpDatabase.Add(nestdetTableProvisoire);

            SpDatabase.Add(productionEntityTable);
            SpDatabase.Add(nestDorrevikTable);
            SpDatabase.Add(nestDorrevikRabTable);
            SpDatabase.Add(nestBarTable);
            SpDatabase.Add(nestItemTable);
            SpDatabase.Add(nestwspartTable);
            SpDatabase.Add(nestItemTableVide);
            SpDatabase.Add(nestBarPbSuiviTable);
            SpDatabase.Add(nestBarPbGrugeageTable);
            SpDatabase.Add(nwtTable);
            SpDatabase.Add(nestbarToolTable);


            // With revision management on, the four tables take their revision number from the
            // nesting row's NES_NB_REV through ToInt32(0).
            if (Param.MefGestionRevision)
            {
                this.nestdetTable.NoRevision = this.nestingRow.NES_NB_REV.ToInt32(0);
                this.nestDorrevikTable.NoRevision = this.nestingRow.NES_NB_REV.ToInt32(0);
                this.nestBarTable.NoRevision = this.nestingRow.NES_NB_REV.ToInt32(0);
                this.nestItemTable.NoRevision = this.nestingRow.NES_NB_REV.ToInt32(0);
            }

            // PartCountChanged and NestedPartCountChanged share dgvPart_RowCountChanged. The main
            // and provisional tables both send inserts to OnNestdetInsertInDatabase, but their
            // before-delete events go to different handlers.
            this.nestdetTable.OnBeforeDeleteRow += OnNestdetDeleteRow;
            this.nestdetTable.ListChanged += NestdetTable_ListChanged;
            this.nestdetTable.PartCountChanged += dgvPart_RowCountChanged;
            this.nestdetTable.RowDataColumnChange += OnNestdetColumnChanged;            
            this.nestdetTable.NestedPartCountChanged += dgvPart_RowCountChanged;

            this.nestdetTableProvisoire.OnAfterInsertRowInDatabase += OnNestdetInsertInDatabase;
            this.nestdetTableProvisoire.OnBeforeDeleteRow += NestdetTable_DeleteRow;
            this.nestdetTable.OnAfterInsertRowInDatabase += OnNestdetInsertInDatabase;
            
            // The button needs both conditions. For example, TwoBar nesting with a
            // DeltaMebBarInTwo of exactly 0.01 still hides it.
            this.form.btnBarInTwo.Visible = nestingType == NestingType.TwoBar && Param.DeltaMebBarInTwo > 0.01;     

            // After production, the regroup and workstation controls are hidden, and
            // nestdetTable.ReadOnlyWs follows the same flag.
            this.form.cbRegroupPart.Visible = !this.nestingAfterProduction;
            this.form.lblRegroupementPhase.Visible = !this.nestingAfterProduction;
            this.form.cbRegroupPhase.Visible = !this.nestingAfterProduction;
            this.form.lblWorkstation.Visible = !this.nestingAfterProduction;
            this.form.cbSelectWorkstation.Visible = !this.nestingAfterProduction;
            this.form.lblRegroupementPiece.Visible = !this.nestingAfterProduction;
            nestdetTable.ReadOnlyWs = nestingAfterProduction;

            if (!this.nestingAfterProduction)
            {
                // The items are cleared before refilling, so running this again does not duplicate
                // entries. Each item is shown by its translated TradText and valued by Index.
                this.form.cbRegroupPart.ComboBoxEx.Items.Clear();
                this.form.cbRegroupPart.ComboBoxEx.DisplayMember = nameof(ParamEnumItem.TradText);
                this.form.cbRegroupPart.ComboBoxEx.ValueMember = nameof(ParamEnumItem.Index);
                foreach (ParamEnumItem paramEnumItem in paramEnumRegroupPart)
                {
                    paramEnumItem.TradText = Traduction.TradWord(paramEnumItem.Text);
                    InvokeMethod(() => this.form.cbRegroupPart.ComboBoxEx.Items.Add(paramEnumItem));
                }

                // Without Param.bPhase, the phase label and combo are hidden again, although the
                // lines above made them visible.
                if (Param.bPhase)
                {
                    this.form.cbRegroupPhase.ComboBoxEx.Items.Clear();
                    this.form.cbRegroupPhase.ComboBoxEx.DisplayMember = nameof(ParamEnumItem.TradText);
                    this.form.cbRegroupPhase.ComboBoxEx.ValueMember = nameof(ParamEnumItem.Index);
                    foreach (ParamEnumItem paramEnumItem in paramEnumRegroupPhase)
                    {
                        paramEnumItem.TradText = Traduction.TradWord(paramEnumItem.Text);
                        this.form.cbRegroupPhase.ComboBoxEx.Items.Add(paramEnumItem);
                    }
                }
                else
                {
                    this.form.lblRegroupementPhase.Visible = false;
                    this.form.cbRegroupPhase.Visible = false;
                }
            }
            
            // The workstation button appears only when a default nesting workstation is set.
            this.form.btnWorkstation.Visible = this.defaultNestWorkstation != null;
            (nestDorrevikTable as BindingList<Neststk_Row>).AddingNew += OnNestDorrevikAddingNew;
            
            // The export parameters come from the current user's function entry for
            // ExportSelectManager.
            this.exportParameters = CurrentUser.GetFunctionByType(typeof(ExportSelectManager));

            form.btnAddQuantityToNestDet.Visible = true;
            
            Form.btnPriority.Visible = Param.ProdPriorityMode != ProdPriorityMode.None;            

            // The export button shows only when the ProductionManager module is absent, and
            // EnableExportButtonState runs only in that case.
            bool exportAvailable = ModuleManager.Manager.HaveModule(Features.ProductionManager);
            if (exportAvailable)
                Form.btnExport.Visible = false;
            else
                Form.btnExport.Visible = true;
            if (Form.btnExport.Visible)
                this.EnableExportButtonState();

            // For linear nesting, btnNestingTube is enabled only when the form is not read-only,
            // Param.PlateNestingAppName equals ActcutVersion.NEST,
            // ExportSolrozoNestingButtonEnabled(false) returns true and, last,
            // isTubeCuttingEnabled holds. The path finder and document viewer tube buttons copy
            // its visibility but start disabled. Any other form hides all of these buttons.
            if (Form is FormLinearNesting)
            {
                this.form.btnImportDDX.Visible = this.form.btnExportDDX.Visible = isDDXEnabled;
                this.form.btnNestingTube.Enabled = (!isReadOnly && ActcutVersion.NEST.ToString().Equals(Param.PlateNestingAppName)) && ExportSolrozoNestingButtonEnabled(false);
                if (this.form.btnNestingTube.Enabled)
                    this.form.btnNestingTube.Enabled = isTubeCuttingEnabled;

                this.form.btnPathFinderTube.Visible = this.form.btnNestingTube.Visible;
                this.form.btnPathFinderTube.Enabled = false;
                this.form.btnDocViewerTube.Visible = this.form.btnNestingTube.Visible;
                this.form.btnDocViewerTube.Enabled = false;
            }
            else
            {
                this.form.btnImportDDX.Visible = this.form.btnExportDDX.Visible = false;
                this.form.btnNestingTube.Visible = false;
                this.form.btnPathFinderTube.Visible = false;
                this.form.btnDocViewerTube.Visible = false;
            }            

            // isLoading is set only while bsPart.DataSource is assigned the Nestdet_Table type, so
            // any code that reads the flag during that assignment sees it set.
            this.isLoading = true;
            this.bsPart.DataSource = typeof(Nestdet_Table);
            this.isLoading = false;

            // This runs last, after the tables, event handlers and controls above are configured.
            typeNestingChanged();
        }
        #endregion
    }
}
