/*
 * Implements the part editor's save, cancel, delete, display and event-wiring steps by overriding
 * hooks of the base part-view manager. BeforeSave stores the result of a project-entity conversion
 * when PROP_OBJET changed, runs validation and type assignment, and can reset the first project's
 * COM_CALC_PROD before the base save runs. Cancelling is split across BeforeCancel and Cancel.
 * PartView_PropertyChanged is detached before the base rollback and attached again on the rebound
 * row, then attachments and blueprint state are rebuilt. AfterCancelNew clears the current part,
 * and Delete removes it unless a sub-assembly or lock check blocks it.
 */
using ElnoRa.Data.Alridex.Blueprints;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Cad;
using ValvoNia.Services.Cad;
using ValvoNia.UI;
using ValvoNia.UI.Cad;
using NormeLin;
using NormeLin.Base.DocLink;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.Blueprints;
using Jalvavel.Processes.Plm.TemplatedEntities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using MessageBox = ElnoRa.MessageBox;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormPartManager : FormPartViewBaseManager<FormPart>
    {
        protected override void BeforeSave(CancelEventArgs e)
        {
            // The conversion runs only when the part row reports PROP_OBJET as updated; its result
            // is stored in isRenamed.
            if(this.partviewRow.GetPartRow().IsFieldUpdate("PROP_OBJET") )
            {
                this.isRenamed = this.partviewRow.GetPartRow().ToProjectEntity(true);
            }
            // AJRVALIDATION
            GenerateKeyassCableKind();
            // AJRAFFECTATIONTYPE
            BeforeDataSave();
            // The null check must come first, because the update test reads the key-assignment
            // row's DataRow.
            if (this.partviewRow.GetKeyAssRow() != null && this.partviewTable.GetKeyAssTable().IsFieldUpdate(this.partviewRow.GetKeyAssRow().DataRow, "KPCE_TYP"))
            {
                // Reads the value as it was before editing, so it can be compared with the current
                // KPCE_TYP.
                var Old = this.partviewRow.GetKeyAssRow().DataRow["KPCE_TYP", DataRowVersion.Original].ToEnumType(default(KeyassPartType));
                var New = this.partviewRow.KPCE_TYP.ToEnumType<KeyassPartType>();
                // Only a crossing into or out of Model counts: Model to another type, or another
                // type to Model, passes; a change between two non-model types does not.
                if ((Old == KeyassPartType.Model) != (New == KeyassPartType.Model))
                {
                    // projects must hold at least one entry, since First throws on an empty
                    // sequence.
                    var pr = projects.First();
                    // COM_CALC_PROD is cleared only when COM_TYP is set and converts to 0; a null
                    // or DBNull COM_TYP leaves it unchanged.
                    if (!pr.COM_TYP.IsNullOrDbNull() && pr.COM_TYP.ToInt32(0) == 0)
                        pr.COM_CALC_PROD = 0;
                }

            }
            // The base save runs last, after the row and project values above have been adjusted.
            base.BeforeSave(e);

        }
        protected override void BeforeCancel()
        {
            // PartView_PropertyChanged is detached before the values are reverted, so the rollback does not refire
            // form updates. Cancel attaches it again on the rebound row, so the two must stay
            // paired.
            if (this.Form.bsPartView.Current != null)
                ((PartView_Row)this.Form.bsPartView.Current).PropertyChanged -= this.PartView_PropertyChanged;

            // Leaves the Blueprints tab for Info when content is loaded, because Cancel disposes
            // the blueprint manager in that case.
            if (Param.BlueprintManagement && _bIsContentLoaded && this.Form.tsGeneral.SelectedTab == this.Form.tiBlueprints)
            { this.Form.tsGeneral.SelectedTab = this.Form.tiInfo; }
            base.BeforeCancel();
            // The tool grid's BeforeCancel runs after the base rollback and is paired with the
            // AfterCancel call at the start of Cancel.
            this.Form.dgvPartTool.BeforeCancel();


        }
        protected override void Cancel()
        {
            this.Form.dgvPartTool.AfterCancel();

            // The USI list is restored from the copied tool table before the base cancel, and
            // PartToolCopied is reset after the base cancel.
            this.partviewRow.GetPartRow().UpdateUsiList(this.partToolTableCopied);
            base.Cancel();
            PartToolCopied = false;

            // Rebinding runs only when enModeAjouterExistant is false.
            if (enModeAjouterExistant == false)
            {
                if (this.partviewRow != null)
                    if (this.partviewRow.SubAssemblyRowCollection != null)
                    {
                        // Re-pointing the three sources rebinds the controls to the reverted row.
                        // If partviewRow or its SubAssemblyRowCollection is null, the data sources
                        // are not reassigned and the handler is not attached again.
                        this.Form.bsGUID.DataSource = this.partviewRow.GuidList;
                        this.Form.bsPartView.DataSource = partviewRow;
                        this.Form.bsSubAssembly.DataSource = partviewRow.SubAssemblyRowCollection;

                        if (this.Form.bsPartView.Current != null)
                            ((PartView_Row)this.Form.bsPartView.Current).PropertyChanged += this.PartView_PropertyChanged;
                    }

                // Passing true tells bound controls that the item structure may have changed, so
                // they refresh fully.
                this.Form.bsGUID.ResetBindings(true);

                this.Form.bsSubAssembly.ResetBindings(true);

                FillTC();

                base.Form.partErrorList.LoadTree();
            }

            //Attachment
            if (this.docLinkTable != null)
            {
                // The handler is detached before the table is removed, so list changes on the
                // dropped table no longer reach this form. The field is then nulled so the next
                // attachment load starts without it.
                this.docLinkTable.ListChanged -= this.docLink_ListChanged;
                this.SpDatabase.Remove(this.docLinkTable);
                this.docLinkTable = null;
            }
            // Attachments are reloaded at once only if their tab is showing.
            if (Form.tsGeneral.SelectedTab == Form.tiAttachments)
                LoadAttachments();

            //Bool pour les blueprints
            if (Param.BlueprintManagement && this.blueprintManager != null)
            {
                // There are three cases. Loaded content is discarded and its manager disposed. A
                // visible Blueprints tab triggers a reload. Otherwise the editor is re-initialised
                // without reload for the current PCE_ID.
                if (_bIsContentLoaded)
                {
                    _bIsContentLoaded = false;
                    this.blueprintManager.Dispose();
                    this.blueprintManager = null;
                }
                else if (this.Form.tsGeneral.SelectedTab == this.Form.tiBlueprints)
                {
                    LoadBlueprint();
                }
                else
                    Form.blueprintEditor.Init(blueprintManager, BlueprintEditor.OperationMode.NotReload, (partviewRow.PCE_ID.ToInt32(0)));
            }
        }
        protected override void AfterCancelNew()
        {
            base.AfterCancelNew();

            // The row is removed from the table only if both exist. Both fields are then cleared,
            // and selectedPart is set to -1.
            if (this.partviewTable != null)
                if (this.partviewRow != null)
                    this.partviewTable.Remove(this.partviewRow);

            partviewRow = null;
            partviewTable = null;
            this.selectedPart = -1;
        }
        protected override void Delete(CancelEventArgs e)
        {
            // Parts that belong to a sub-assembly cannot be deleted. The operation is cancelled
            // with a warning before the base delete is called.
            if (partviewRow.RowIsPartOfSubAssembly)
            {
                e.Cancel = true;
                MessageBox.Show(Traduction.TradWord("DeletePartOfSubAssemblyMessage"), Traduction.TradWord("DeletePartOfSubAssemblyTitle"), SP_Message_Image.Warning);
                return;
            }

            base.Delete(e);

            // The base delete runs first. If a lock forbids deleting contract elements, the
            // operation is cancelled, and the level update and row removal are skipped.
            if (m_Lock != null && LockFonction.CanDeleteContractElement(m_Lock) == false)
            {
                e.Cancel = true;
                return;
            }

            Part_Factory.SetLevelId(selectedDrawing, selectedAssembly);
            partviewTable.Remove(partviewRow);
        }

        protected override void FormVisible()
        {
            base.FormVisible();
            this.Form.tsGeneral.SelectedTabIndex = 0;

            // At most one of Attachments and Blueprints is shown. Blueprints appears only when
            // electronic document management is off and blueprint management is on.
            this.Form.tiAttachments.Visible = Param.ElectronicDocumentManagement;
            this.Form.tiBlueprints.Visible = !Param.ElectronicDocumentManagement && Param.BlueprintManagement;

            // Focus returns false while the control cannot take focus yet, so it is made the
            // ActiveControl instead.
            if (!this.Form.tbRepereSecondaire.Focus())
                this.Form.ActiveControl = this.Form.tbRepereSecondaire;

            // In pre-assembly mode, the pre-assembly columns are hidden. SUB_MA stays visible only
            // when no nesting module is present.
            if (Param.bPreAssemblage)
            {
                this.Form.dgvSubAssembly.Columns["FGPRECOLL"].Visible = false;
                this.Form.dgvSubAssembly.Columns["PREASSEMBLY_NAME"].Visible = false;
                this.Form.dgvSubAssembly.Columns["PREASSEMBLY_COLOR"].Visible = false;
                if (Param.bPhase)
                    this.Form.dgvSubAssembly.Columns["SUB_PHASE"].Visible = false;
                var colResu = this.Form.dgvSubAssembly.Columns["SUB_MA"];
                if (colResu != null)
                    colResu.Visible = !ModuleManager.Manager.HaveModule(Features.AnyNesting);
            }
            // IsDataLoaded is set only after tabs and columns are configured.
            IsDataLoaded = true;
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Key creation and execution-class font handlers are attached only when their features
            // are enabled.
            if (Param.GestionProduit)
                this.Form.ecCle1.CreateNewData += this.ecCle1_CreateNewData;
            if (Param.GestionNormeEN1090)
                this.Form.dbstbExcCls.Load += this.updateFontExecutionClass;

            // 4175504 Modif nom du bouton quand on change de type : début
            this.Form.cbMacroCuttingChoice.SelectedIndexChanged += this.OnMacroCuttingChoiceChanged;

            Form.btnNextGrp.Click += btnGoNextGrp_Click;
            Form.rbpAme.PropertyChanged += OnFrontReferenceChanged;
            Form.dgvSubAssembly.CellFormatting += dgvSubAssembly_CellFormatting;

            Form.dbstbMaterial.Load += MaterialEditor_OnEvent_PopulateForRequest;
            Form.dbstbProfile.Load += dbstbProfile_OnEvent_PopulateForRequest;
            Form.dbstbType.Load += PartTypeEditor_OnEvent_PopulateForRequest;
            Form.dbstbPainting.Load += PaintingEditor_OnEvent_PopulateForRequest;
            Form.dbstbTreatment.Load += TreatmentEditor_OnEvent_PopulateForRequest;
            Form.cbType.SelectedValueChanged += OnTypeChanged;
            Form.dbstbGrpFab.Enter += BeforeSelectedGrpFab;
            Form.rbpAileInf.PropertyChanged += OnBottomReferenceChanged;
            Form.rbpAileSup.PropertyChanged += OnTopReferenceChanged;
            Form.rbpAmeArriere.PropertyChanged += OnLeftReferenceChanged;
            Form.tsGeneral.SelectedTabChanging += OnTabStrip_TabRequestChange;
            Form.tsGeneral.SelectedTabChanged += OnTabStrip_TabSelected;
            Form.dbstbGrpFab.Validated += AfterSelectProfil;
            Form.tbDescription.QueryRequired += OnDescriptionQueryRequired;
            Form.partPreview.DoubleClick += OnOpenDrawing;
            Form.revisionPreview.DoubleClick += ShowFicheDebit;

            // All six cutting measure editors share one handler.
            this.Form.tbmCuttingA.PropertyChanged += this.OnCuttingMeasureChanged;
            this.Form.tbmCuttingB.PropertyChanged += this.OnCuttingMeasureChanged;
            this.Form.tbmCuttingC.PropertyChanged += this.OnCuttingMeasureChanged;
            this.Form.tbmCuttingD.PropertyChanged += this.OnCuttingMeasureChanged;
            this.Form.tbmCuttingAlpha.PropertyChanged += this.OnCuttingMeasureChanged;
            this.Form.tbmCuttingBeta.PropertyChanged += this.OnCuttingMeasureChanged;

        }
    }
}
