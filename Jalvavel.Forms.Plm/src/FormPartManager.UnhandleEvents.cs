/*
 * Manages the part form's lifecycle: it detaches its event handlers, disposes its previews and
 * blueprint manager, refreshes captions and history after a save, and reacts to changes in the
 * part row. LoadAttachments rebinds the document-link table and hooks docLink_ListChanged, which
 * keeps the part's PCE_DOC_FLG in step with how many links exist. LoadBlueprint builds the
 * blueprint manager once, from tables it registers with SpDatabase, then reuses it. The blueprint
 * flag defaultBlueprintCreated is set by LoadBlueprint and cleared by AfterSave.
 */
namespace Jalvavel.Forms.Plm {
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Windows.Forms;

  using Jalvavel;
  using ValvoNia;
  using ValvoNia.Base;
  using ValvoNia.Base.Extensions;

  using ElnoRa;
  using ElnoRa.Data;
  using ElnoRa.Data.Alridex.Blueprints;


  using NormeLin.Plm.Part;
  using NormeLin.Base.Profile;
  using NormeLin.Base.DocLink;
  using NormeLin.Base.Project;
  using NormeLin.Base.Users;

  using NormeLin.Plm.Assembly;
  using NormeLin.Plm.PartView;

  using Jalvavel.Processes.Plm;
  using NormeLin.Plm.PartLog;
  using NormeLin.Plm.Blueprint;
  using NormeLin.Plm.BlueprintEvent;
  using NormeLin.Plm.BlueprintRev;
  using Jalvavel.Processes.Plm.Blueprints;
  using ValvoNia.Base.Enums;

  public sealed partial class FormPartManager : FormPartViewBaseManager<FormPart> {
    #region Event Handlers
    #region Loading, Saving AfterSaving
    #region Dispose
    /// <summary>
    /// Calls the base first, then removes each handler. A new delegate built from the same target
    /// and method compares equal to the one that was added, so it removes that subscription.
    /// Removing a handler that was never added does nothing.
    /// </summary>
    protected override void UnhandleEvents() {
      base.UnhandleEvents();
      Form.dbstbMaterial.Load -= new EventHandler(this.MaterialEditor_OnEvent_PopulateForRequest);
      Form.dbstbProfile.Load -= new EventHandler(this.dbstbProfile_OnEvent_PopulateForRequest);
      Form.dbstbType.Load -= new EventHandler(this.PartTypeEditor_OnEvent_PopulateForRequest);
      Form.dbstbGrpFab.Validated -= new EventHandler(this.AfterSelectProfil);
      Form.dbstbGrpFab.Enter -= new EventHandler(this.BeforeSelectedGrpFab);
      Form.dbstbPainting.Load -= new EventHandler(this.PaintingEditor_OnEvent_PopulateForRequest);
      Form.tbDescription.QueryRequired -= new QueryRequiredEventHandler(this.OnDescriptionQueryRequired);
      Form.dbstbTreatment.Load -= new EventHandler(this.TreatmentEditor_OnEvent_PopulateForRequest);

      Form.tbmCuttingA.PropertyChanged -= new PropertyChangedEventHandler(this.OnCuttingMeasureChanged);
      Form.tbmCuttingB.PropertyChanged -= new PropertyChangedEventHandler(this.OnCuttingMeasureChanged);
      Form.tbmCuttingAlpha.PropertyChanged -= new PropertyChangedEventHandler(this.OnCuttingMeasureChanged);
      Form.tbmCuttingBeta.PropertyChanged -= new PropertyChangedEventHandler(this.OnCuttingMeasureChanged);
      Form.tbmCuttingC.PropertyChanged -= new PropertyChangedEventHandler(this.OnCuttingMeasureChanged);
      Form.tbmCuttingD.PropertyChanged -= new PropertyChangedEventHandler(this.OnCuttingMeasureChanged);

      Form.cbMacroCuttingChoice.SelectedIndexChanged -= new EventHandler(this.OnMacroCuttingChoiceChanged);
      Form.cbType.SelectedValueChanged -= new EventHandler(this.OnTypeChanged);

      Form.partPreview.DoubleClick -= new EventHandler(this.OnOpenDrawing);
      Form.revisionPreview.DoubleClick -= new EventHandler(this.ShowFicheDebit);

      Form.dgvSubAssembly.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(this.dgvSubAssembly_CellFormatting);
      Form.btnNextGrp.Click -= new EventHandler(this.btnGoNextGrp_Click);
      Form.tsGeneral.SelectedTabChanged -= new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.OnTabStrip_TabSelected);
      Form.tsGeneral.SelectedTabChanging -= new DevComponents.DotNetBar.TabStrip.SelectedTabChangingEventHandler(this.OnTabStrip_TabRequestChange);

      Form.rbpAme.PropertyChanged -= new PropertyChangedEventHandler(this.OnFrontReferenceChanged);
      Form.rbpAmeArriere.PropertyChanged -= new PropertyChangedEventHandler(this.OnLeftReferenceChanged);
      Form.rbpAileSup.PropertyChanged -= new PropertyChangedEventHandler(this.OnTopReferenceChanged);
      Form.rbpAileInf.PropertyChanged -= new PropertyChangedEventHandler(this.OnBottomReferenceChanged);

      // Only the row that is current in bsPartView at this moment is detached; with no current row
      // there is nothing to remove.
      if (Form.bsPartView.Current != null) {
        ((PartView_Row)Form.bsPartView.Current).PropertyChanged -= new PropertyChangedEventHandler(this.PartView_PropertyChanged);
      }
      if (Param.GestionRevision) {
        Form.bsPartRev.CurrentItemChanged -= new EventHandler(this.bsPartRev_CurrentChanged);
      }
      if (Param.GestionProduit) {
        Form.ecCle1.CreateNewData -= new System.ComponentModel.CancelEventHandler(this.ecCle1_CreateNewData);
      }
      if (Param.GestionNormeEN1090) {
        Form.dbstbExcCls.Load -= new System.EventHandler(this.updateFontExecutionClass);
      }
      // docLinkTable stays null until LoadAttachments has run.
      if (docLinkTable != null) {
        docLinkTable.ListChanged -= new ListChangedEventHandler(docLink_ListChanged);
      }
    }

    /// <summary>
    /// partPreview is always disposed, revisionPreview only while the revision tab item is visible,
    /// and blueprintManager only if LoadBlueprint created it; the base result is returned.
    /// </summary>
    public override bool Dispose() {
      Form.partPreview.Dispose();
      if (blueprintManager != null) blueprintManager.Dispose();
      if (Form.tiRevision.Visible) Form.revisionPreview.Dispose();
      return base.Dispose();
    }
    #endregion

    #region Load, CustomLoad, Save, Clear 
    public override void Load() {
      Form.lblRevisionSrc.Visible = Param.GestionRevision;
      base.Load();
      // Set after base.Load, so this value is final whatever base.Load does to the box.
      Form.tbRevisionSrc.Visible = Param.GestionRevision;

    }

    #region After Save
    protected override void AfterSave() {
      base.AfterSave();
      // Rebuilds the profile lookup query from the category of the current profile.
      base.Form.dbstbProfile.Requete = Profile_Factory.GetProfileQuery(profile.PRF_CAT.ToString());
      // A PCE_MAN of 1 gives the caption "Rapide - Topo", with each word translated; any other
      // value gives "Rapide" alone.
      if (this.partviewRow.GetPartRow().PCE_MAN.ToInt32(0) == 1) {
        base.Form.labelX8.Text = String.Format("{0} - {1}", Traduction.TradWord("Rapide"), Traduction.TradWord("Topo"));
      }
      else {
        base.Form.labelX8.Text = Traduction.TradWord("Rapide");
      }
      if (Param.GestionLogPiece) {
        // Reloads the history for SelectedPart; the users list is fetched only when it is null or
        // empty, and is then reused.
        partLogs = PartLog_Factory.GetPartLog(this.
          SelectedPart);
        if (users == null || users.Count == 0) users = Users_Factory.GetAll(null);
        Form.partLog.InjectData(partLogs, users);
        Form.tiHistory.Visible = true;
      }
      if (Param.BlueprintManagement) {
        // Clears the flag that LoadBlueprint sets when it creates a default blueprint, then
        // re-points the editor at the saved part if a manager exists.
        defaultBlueprintCreated = false;
        if (blueprintManager != null) {
          Form.blueprintEditor.Init(blueprintManager, BlueprintEditor.OperationMode.SingleManagedPart, this.partviewRow.PCE_ID.ToInt32(0));
        }
      }
    }
    #endregion

    #region LoadAttachments
    protected override void LoadAttachments() {
      // Detaches from the current table before the base reloads it, so the handler is not attached
      // twice if the same table instance survives the reload.
      if (docLinkTable != null) {
        docLinkTable.ListChanged -= new ListChangedEventHandler(docLink_ListChanged);
      }
      base.LoadAttachments();
      Form.dlAttachments.DocLinkTable = docLinkTable;
      Form.dlAttachments.SpDatabase = this.SpDatabase;
      // Requires base.LoadAttachments to leave docLinkTable non-null.
      docLinkTable.ListChanged += new ListChangedEventHandler(docLink_ListChanged);
    }

    /// <summary>
    /// Keeps PCE_DOC_FLG at 1 while links exist and 0 once none remain. Example: with two links,
    /// deleting one leaves Count at 1 and the flag at 1; deleting the second brings Count to 0 and
    /// the flag to 0. The flag is written only when its value differs, and other change types are
    /// ignored.
    /// </summary>
    private void docLink_ListChanged(object sender, ListChangedEventArgs e) {
      switch (e.ListChangedType) {
      case ListChangedType.ItemAdded:
        if (this.partviewRow.PCE_DOC_FLG.ToInt32(0) != 1) {
          this.partviewRow.PCE_DOC_FLG = 1;
        }
        break;
      case ListChangedType.ItemDeleted:
        if (docLinkTable.Count == 0) if (this.partviewRow.PCE_DOC_FLG.ToInt32(0) != 0) {
            this.partviewRow.PCE_DOC_FLG = 0;
          }
        break;
      }
    }

    #endregion

    #region Blueprint Mgmt

    /// <summary>
    /// The first call loads each missing collection, registers it with SpDatabase and builds the
    /// manager. Later calls only swap in the current document table. In both cases a part without
    /// BPR_ID gets a default blueprint, and then the editor is initialised.
    /// </summary>
    private void LoadBlueprint() {
      if (blueprintManager == null) {
        // Runs first so that docLinkTable and dlAttachments.DocTable exist before they are passed
        // to the manager.
        LoadAttachments();
        if (blueprints == null) {
          // Blueprints are fetched by the part's COM_ID and linked to the part table on PCE_ID.
          blueprints = Blueprint_Factory.GetByComIds(new HashSet<int> {
            this.partviewRow.GetPartRow().COM_ID.ToInt32(0)});
          this.SpDatabase.Add(blueprints);
          this.SpDatabase.AddDependency(this.partviewTable.GetPartTable(), new string[] {
            PartCol.PCE_ID}, blueprints, new string[] {
            PartCol.PCE_ID}, "");

        }
        if (blueprintRevisions == null) {
          // Revisions are fetched by selectedProject, not by the part's COM_ID.
          blueprintRevisions = BlueprintRev_Factory.GetByComIds(new HashSet<int> {
            this.selectedProject});
          this.SpDatabase.Add(blueprintRevisions);
        }
        if (blueprintEvents == null) {
          // Events are loaded for the part's current BPR_ID.
          var bluId = this.partviewRow.BPR_ID.ToInt32(0);
          blueprintEvents = BlueprintEvent_Factory.GetByBlueprintId(bluId);
          this.SpDatabase.Add(blueprintEvents);
          this.SpDatabase.AddDependency(blueprintEvents, new string[] {
            PartCol.PCE_ID}, blueprints, new string[] {
            PartCol.PCE_ID}, "");
        }
        this.blueprintManager = new BlueprintManager(
          blueprints, blueprintRevisions,
          this.partviewRow.PartViewTable.GetAssemblyTable(),
          this.partviewRow.PartViewTable.GetPartTable(),
          Form.dlAttachments.DocTable,
          docLinkTable,
          blueprintEvents,
          this.SpDatabase
        );
        // Prepares the manager for the selected project and sets automatic event logging to the
        // Manual process.
        blueprintManager.EnsuresReady(new HashSet<int> {
          this.selectedProject});
        blueprintManager.EnableAutoLogging(BlueprintEventProcess.Manual);
      }
      else {
        blueprintManager.DocumentTable = Form.dlAttachments.DocTable;
      }
      // The flag records that the blueprint was created here and not loaded.
      if (this.partviewRow.BPR_ID.IsNullOrDbNull()) {
        defaultBlueprintCreated = true;
        this.blueprintManager.NewDefaultBlueprintForPart(this.partviewRow.PCE_ID.ToInt32(0));
      }
      Form.blueprintEditor.Init(blueprintManager, BlueprintEditor.OperationMode.SingleManagedPart, this.partviewRow.PCE_ID.ToInt32(0));
    }

    #endregion

    private void Form_Load(object source, System.EventArgs e) {
      // Fills the first key selector with the projects of the current company.
      Form.ecCle0.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);
    }

    private void ecCle0_CreateNewData(object sender, System.EventArgs e) {
      // Limits the second key selector to parts of the chosen project that have no sub-assembly.
      Form.ecCle1.Requete = NormeLin.Plm.Part.Part_Factory.sRequeteIdNamForProjectWithoutSubAssembly(Convert.ToInt32(Form.ecCle0.ValeurCle), false, false);
    }

    /// <summary>
    /// A value of -1 means nothing was preselected. Example: opened with selectedAssembly 12,
    /// ecCle0 is locked, New is enabled and ecCle1 creates entries automatically. Opened with all
    /// three at -1, ecCle0 is editable and New is disabled.
    /// </summary>
    private void ChangeBtnNew() {
      ///No change possible : ecCle 0 not enabled and read only
      if (this.selectedProject != -1 || this.selectedDrawing != -1 || this.selectedAssembly != -1) {
        Form.ecCle0.Enabled = false;
        Form.ecCle0.ReadOnly = true;
      }
      else {
        ///Change possible : ecCle 0 visible and enabled
        Form.ecCle0.Enabled = true;
        Form.ecCle0.ReadOnly = false;
      }
      if (this.selectedAssembly != -1) {
        this.DisableBtnNew = false;
        Form.ecCle1.AutoCreation = true;
      }
      else {
        this.DisableBtnNew = true;
        Form.ecCle1.AutoCreation = false;
      }
    }
    #endregion
    #endregion

    #region General management
    /// <summary>
    /// Each test is independent, so one change can trigger several updates.
    /// </summary>
    protected override void PartrowPropertyChanged(object sender, PropertyChangedEventArgs e) {
      if (e.PropertyName == nameof(PartView_Row.PCE_PDS)) {
        // A null or DBNull weight is passed to the tool grid as 0.
        if (this.partviewRow.PCE_PDS != System.DBNull.Value && this.partviewRow.PCE_PDS != null) {
          Form.dgvPartTool.Poids = Convert.ToDouble(this.partviewRow.PCE_PDS);
        }
        else {
          Form.dgvPartTool.Poids = 0;
        }
        trackTemplateChanges = this.partviewRow.IsTemplatePart();
      }
      if (e.PropertyName == PartViewCol.PCE_MAN) {
        this.UpdateMACManagement();
      }

      if (e.PropertyName == PartViewCol.COM_ID) {
        this.UpdateCentralHandle();
      }

      if (e.PropertyName == PartViewCol.PCE_DRS) {
        this.UpdateSeismic();
      }

      // Any property that belongs to the template set re-evaluates whether the part is a template
      // part.
      if (PartView_Row.TemplatedPartProperties.Contains(e.PropertyName)) {
        trackTemplateChanges = this.partviewRow.IsTemplatePart();
      }
    }
    #endregion
    #endregion
  }
}
