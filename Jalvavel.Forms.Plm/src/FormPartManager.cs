/*
 * Drives a part-editing form. The constructor sets up controls from configuration parameters and
 * the 3D cutting licence. AfterOpenAndNew loads the selected part's related tables (checks, tools,
 * revisions, history, project), registers them with SpDatabase and subscribes to their events.
 * BeforeClose saves preview settings, commits grid edits and removes those subscriptions under the
 * same conditions. OnPartToolsListChanged stamps the current revision number on tool rows and
 * raises the flag returned by TemplatedPartChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa.Graphics.Options;
using ValvoNia.Cad.Graphics.Options;
using Licensing = VelviLor;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.EnumTable;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Supplier;
using NormeLin.Base.Tooling;
using NormeLin.Base.Users;
using NormeLin.Plm.Blueprint;
using NormeLin.Plm.BlueprintEvent;
using NormeLin.Plm.BlueprintRev;
using NormeLin.Plm.Enums;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.Part;
using NormeLin.Plm.Part_Rev;
using NormeLin.Plm.PartLog;
using NormeLin.Plm.PartPbSuivi;
using NormeLin.Plm.PartTool;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.Blueprints;

namespace Jalvavel.Forms.Plm
{
  public sealed partial class FormPartManager : FormPartViewBaseManager<FormPart>
  {
    #region variables

    /// <summary>
    /// Tool rows of the open part, loaded in AfterOpenAndNew. Its ListChanged handler is attached
    /// only when revisions are managed or the part is a template, and BeforeClose detaches it under
    /// the same test.
    /// </summary>
    private PartTool_Table partTools;
    private Profile_Row profile;
    private bool profileLoaded;
    /// <summary>
    /// Set only by OnPartToolsListChanged and never cleared in this class, so once true it stays
    /// true while the form is open.
    /// </summary>
    private bool templatedPartChanged;
    private PartPbSuivi_Table partChecks;
    private Tooling_Table toolings;
    private PartLog_Table partLogs;
    private Users_Table users;
    private Project_Table projects;
    private Blueprint_Table blueprints;
    private BlueprintRev_Table blueprintRevisions;
    private BlueprintEvent_Table blueprintEvents;
    private BlueprintManager blueprintManager;
    private bool previewLoaded = false;
    private DataGridViewTextBoxColumn firstTextColumn;
    private DataGridViewTextBoxColumn secondTextColumn;
    private Representation2DOptions representation2DOptions;
    private ProjectEntity isRenamed;
    private bool has3DCutting;
    /// <summary>
    /// Gates template tracking in OnPartToolsListChanged: while false, no tool change sets
    /// templatedPartChanged.
    /// </summary>
    private bool trackTemplateChanges;

    #endregion

    #region properties

    public bool AddLock { get => addLock; set => addLock = value; }

    public bool TemplatedPartChanged
    {
      get
      {
        return templatedPartChanged;
      }
    }

    public ProjectEntity IsRenamed => isRenamed;

    #endregion

    #region constructor

    public FormPartManager()
    {
      //Sert a lorsque l'on creer une pièce mais ne l'enregistre pas
      //afin de bien mettre le champ unité a enable par défaut.
      Form.uptUnitPicker.Enabled = !Param.UniteDefaut;

      // Marks the secondary mark, profile and material fields as required.
      ChampObligatoire(Form.tbRepereSecondaire, Form.dbstbProfile
                       , Form.dbstbMaterial);

      if (Param.bPreAssemblage)
      {
        BuildViewColumns.Part(Form.dgvSubAssembly, ProjectManagerMode.ProjectManager, false);
      }

      Form.dbstbGrpFab.ModeRequete = true;
      Form.dbstbGrpFab.Requete = GrpFab_Factory.sRequeteGrpFabForCompany(CurrentCompany.ID);

      SetTradControlRecursifException(Form.partPreview, Form.revisionPreview);

      has3DCutting = Licensing.Manager.HaveAutorisation(Features._3DCutting);
      Form.grpPanel3DCutting.Visible = has3DCutting;

      Form.groupPanel8.Visible = Param.GestionNormeEN1090;

      // Without EN1090 management the panels are moved down by 15, 30 and 45 pixels, so each keeps
      // the same 15-pixel step from the one above it.
      if (!Param.GestionNormeEN1090)
      {
        Form.pnlProfile.Top += 15;
        Form.groupPanel7.Top += 30;
        Form.groupPanel2.Top += 45;

        if (has3DCutting)
        {
          Form.grpPanel3DCutting.Top += 15;
        }
      }

      Form.lblPrepDegree.Visible = Param.PreparationDegreeManagement;
      Form.dbstbPrepDegree.Visible = Param.PreparationDegreeManagement;

      if (Param.PreparationDegreeManagement)
      {
        Form.dbstbPrepDegree.Requete = Enum_Factory.GetPrepDegreeEnumQuery(true);
        Form.dbstbPrepDegree.ModeRequete = true;
        Form.dbstbPrepDegree.GetValRequete = true;
      }

      Form.lblGuidCount.Visible = false;

      // Suspends binding while a threaded save runs.
      SuspendBindingWhenThreadedSave = true;

      Form.cbType.DisplayMember = nameof(TradComboListItem.TradText);
      Form.cbType.ValueMember = nameof(TradComboListItem.Value);

      TradComboList<TradComboListItem> cbItems = null;
      cbItems = TradComboListHelper.GetAll<KeyassPartType>();

      if (!Param.SubContracting)
      {
        // Replaces the full list from the line above: GetAll is called again with
        // KeyassPartType.SubContract as its argument, and the result becomes the list bound to
        // cbType.
        cbItems = TradComboListHelper.GetAll<KeyassPartType>(KeyassPartType.SubContract);
      }

      cbItems.DoTrad();

      Form.cbType.DataSource = cbItems;

      // Convert.ToInt32 on the SubContracting flag passes 1 when it is on and 0 when it is off.
      Form.dbstbSupplier.Requete = Supplier_Factory.GetAllSubSuppliers(Convert.ToInt32(Param.SubContracting));

      UpdateSupplierVisibility();
    }


    #endregion

    #region internal methods

    #region State

    /// <summary>
    /// A sub-assembly row is always read-only and a complex row never is; any other row falls back
    /// to the base rule. In both special cases, when the user lacks modification rights, the listed
    /// controls are kept editable as exceptions before SetDroits reapplies rights.
    /// </summary>
    protected override bool GetReadOnlyState(ref bool canDelete)
    {
      if (partviewRow.RowIsSubAssembly)
      {
        if (Function.bModification == false)
        {
          SetReadOnlyControlsException(Form.dgvPartTool);
        }

        // Clears the modification right on the shared Function before SetDroits, so the rights
        // applied next treat the sub-assembly as not modifiable.
        Function.bModification = false;

        SetDroits(Function);

        return true;
      }

      if (partviewRow.IsComplex)
      {
        if (Function.bModification == false)
        {
          SetReadOnlyControlsException(Form.dgvPartTool);
          SetReadOnlyControlsException(Form.tbmLongueur);
          SetReadOnlyControlsException(Form.dbstbProfile);
          SetReadOnlyControlsException(Form.tbmLargeur);
          SetReadOnlyControlsException(Form.uptUnitPicker);
        }

        SetDroits(Function);

        return false;
      }

      return base.GetReadOnlyState(ref canDelete);
    }

    #endregion

    #region Fermeture/Ouverture/Sauvegarde

    protected override void BeforeClose()
    {
      //Sauvegarde des configurations de l'aperçu
      Form.partPreview.Options.SaveToLocalSettings(@"FormPart.partPreview", true, true, true);

      // Commits pending cell edits in the grids before the base close logic runs.
      Form.dgvSubAssembly.EndEdit();
      Form.dgvPartTool.EndEdit();

      if (Param.GestionRevision)
      {
        Form.revisionPreview.Options.SaveToLocalSettings(@"FormPart.revisionPreview", true, true, true);
        Form.dgvGUID.EndEdit();
        Form.dgvPartTool.EndEdit();
      }

      //Suppression des abonnements aux evenements.
      if (Param.GestionRevision || (partviewRow != null && partviewRow.IsTemplatePart()))
      {
        // The condition matches the one used when subscribing in AfterOpenAndNew, so only a
        // handler that was attached is detached.
        partTools.ListChanged -= OnPartToolsListChanged;
      }

      if (partviewTable != null)
      {
        if (Param.AlertPartProduction)
        {
          partviewTable.GetPartTable().PartUpdateProduction -=
            new PartUpdateProductionEventHandler(OnUpdatePartProduction);
        }
      }

      base.BeforeClose();
    }

    /// <summary>
    /// Hides the checks, history and revision tabs; AfterOpenAndNew makes visible again only those
    /// that apply to the opened part.
    /// </summary>
    protected override void BeforeOpenAndNew()
    {
      base.BeforeOpenAndNew();
      Form.tiChecked.Visible = false;
      Form.tiHistory.Visible = false;
      Form.tiRevision.Visible = false;
    }

    protected override void AfterOpenAndNew()
    {
      ((Part_Base_Row)partviewRow.GetPartRow()).RefreshManager();

      #region Initialisation du tableau views

      partChecks = PartPbSuivi_Factory.GetById(SelectedPart);
      SpDatabase.Add(partChecks);
      // The checks tab shows only when the lookup returned a table that has at least one row.
      Form.tiChecked.Visible = partChecks != null && partChecks.Count > 0;

      if (Form.tiChecked.Visible)
      {
        Form.partErrorList.SetTable(partviewRow.GetPartRow(), partChecks);
        Form.partErrorList.LoadTree();
      }

      // Gives the part row a new empty list each time a part is opened or created.
      partviewRow.GetPartRow().BradavanUsi = new System.Collections.Generic.List<int>();
      #endregion

      #region Suivi des outillages

      partTools = PartTool_Factory.GetByPceId(SelectedPart, false);
      // The standard machining is copied from the part table before Init_Profil runs.
      partTools.UsiStandard = partviewTable.GetPartTable().UsinageStandard;
      Init_Profil();

      #endregion

      #region Initialisation du tableau golab

      Form.II_QTY.Enabled =
        !partviewRow.IsReadOnlyProperty(PartViewCol.PCE_QTE);

      #endregion

      #region Gestion des groupes de Profile

      // Profile group management is on only when the first table of DsGrpProfilAuto has rows.
      Form.dgvPartTool.GestionGroupeProfile = partviewTable.GetPartTable()
                                                   .DsGrpProfilAuto.Tables[0].Rows.Count > 0;

      #endregion

      if (partviewTable != null)
      {
        if (Param.AlertPartProduction)
        {
          partviewTable.GetPartTable().PartUpdateProduction +=
            new PartUpdateProductionEventHandler(OnUpdatePartProduction);
        }
      }

      // Called after the production event is attached and before sub-assembly and GUID setup,
      // which run on the state the base class prepares.
      base.AfterOpenAndNew();

      InitSubAssembly();
      Init_GUID();

      // The table is renamed before it is added to SpDatabase.
      partTools.GetTable().TableName = nameof(NormeLin.Plm.PartTool);
      SpDatabase.Add(partTools);

      if (Param.GestionRevision || (partviewRow != null && partviewRow.IsTemplatePart()))
      {
        partTools.ListChanged += OnPartToolsListChanged;
      }

      #region Gestion revisions

      if (Param.GestionRevision)
      {
        Part_Rev_Table partrevtable = Part_Rev_Factory.GetDebFinCamWithNowForPceId(System.Convert.ToInt32(partviewRow.PCE_ID));
        // The revision tab shows only when more than one revision row exists. With a single row
        // there is nothing to compare.
        Form.tiRevision.Visible = partrevtable.Count > 1;

        if (Form.tiRevision.Visible)
        {
          InitializeRevisionPreview();
          Form.bsPartRev.CurrentItemChanged += bsPartRev_CurrentChanged;
          Form.dgvRevision.RowHeadersVisible = false;
          // The four columns Revision, Canceled, label and creation date are added, then the grid
          // is bound through bsPartRev.
          Form.dgvRevision.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(Part_Rev.V_REV, Part_Rev.Name, true, Traduction.TradWord("Revision"), 50));
          Form.dgvRevision.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(Part_Rev.TODEL, Part_Rev.Name, true, Traduction.TradWord("Canceled"), 50));
          Form.dgvRevision.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(Part_Rev.BOM_LIB_0, Users_Table.Description.Name, true, Traduction.TradWord("PB_Libell"), 75));
          Form.dgvRevision.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(Part_Rev.DAT_CRE, Part_Rev.Name, true, Traduction.TradWord("Creation Date"), 130));
          Form.bsPartRev.DataSource = partrevtable;
          Form.dgvRevision.DataSource = Form.bsPartRev;
        }
      }

      #endregion

      Form.tbRepereSecondaire.MaxLength = partviewTable.GetPartTable().PCE_NAM_LENGTH;
      Form.tbDescription.MaxLength = partviewTable.GetPartTable().PCE_DES_LENGTH;

      #region Gestion nb man par unité de montage

      // When PCE_MAN equals 1, the cost label is reworded to say the cost is for one MDAU.
      if (((Part_Base_Row)partviewRow.GetPartRow()).PCE_MAN.ToInt32(0) == 1)
      {
        Form.labelX8.Text = String.Format("Cost {0} {1}"
                                           , Traduction.TradWord("MDAU")
                                           , Traduction.TradWord("(For 1 MDAU)"));
      }

      #endregion
      // Limits material choices to the query built for scope 1.
      Form.dbstbMaterial.Requete = Material_Factory.requeteGetByMatScope(1);

      Form.dgvPartTool.SetTable(partTools, partviewRow);

      PercageReference_Show();

      if (Param.GestionNormeEN1090)
      {
        updateFontExecutionClass();
      }

      if (Param.PreparationDegreeManagement)
      {
        updateFontPreparationDegree();
      }

      InitializePartPreview();

      #region gestion historique

      if (Param.GestionLogPiece)
      {
        partLogs = PartLog_Factory.GetPartLog(SelectedPart);
        users = Users_Factory.GetAll();
        Form.partLog.InjectData(partLogs, users);
        Form.tiHistory.Visible = true;
      }

      #endregion

      // The cutting macro change handler is attached before InitCuttingTab fills the cutting tab.
      partviewRow.PartCuttingMacro.PropertyChanged += PartCuttingMacro_PropertyChanged;
      InitCuttingTab();

      // Looks up the project from the part's COM_ID; the result is registered with SpDatabase only
      // when it is not null.
      projects = Project_Factory.GetById(((Part_Base_Row)partviewRow.GetPartRow()).COM_ID.ToInt32(),null,false,false);

      if (projects != null)
        SpDatabase.Add(projects);

      // Complex parts keep their profile: the selector is read-only and the four face options
      // (web, rear web, lower and upper flange) are disabled.
      if (partviewRow.IsComplex)
      {
        Form.dbstbProfile.ReadOnly = true;
        Form.rbpAme.Enabled = false;
        Form.rbpAmeArriere.Enabled = false;
        Form.rbpAileInf.Enabled = false;
        Form.rbpAileSup.Enabled = false;
      }
    }

    /// <summary>
    /// Runs on every change to partTools. The revision stamp is applied first, then template
    /// tracking may set templatedPartChanged. An ItemChanged event without a PropertyDescriptor, or
    /// whose property is not in TemplatedPartProperties, leaves the flag unchanged.
    /// </summary>
    private void OnPartToolsListChanged(object sender, ListChangedEventArgs e)
    {
      if (Param.GestionRevision)
      {
        #region Modification d'un enregistrement (ItemChanged)

        if (e.ListChangedType == ListChangedType.ItemAdded ||
            e.ListChangedType == ListChangedType.ItemChanged)
        {
          // NewIndex points at the added or edited row, which receives the current revision number
          // from PartViewTable. For example, editing row 2 stamps partTools[2].
          partTools[e.NewIndex].ComNbRev = PartViewTable.ComNbRev;
        }

        #endregion
      }

      if (partviewRow.IsTemplatePart())
      {
        if (trackTemplateChanges)
        {
          #region Ajout d'un outillage (ItemAdded)

          // Adding or removing a tool counts as a template change whatever its fields hold.
          if (e.ListChangedType == ListChangedType.ItemAdded)
          {
            templatedPartChanged = true;
            return;
          }

          #endregion

          #region Suppression d'un outillage (ItemDeleted)

          if (e.ListChangedType == ListChangedType.ItemDeleted)
          {
            templatedPartChanged = true;
            return;
          }

          #endregion

          #region Modification d'un outillage (ItemChanged)

          if (e.ListChangedType == ListChangedType.ItemChanged)
          {
            if (e.PropertyDescriptor != null)
            {
              if (PartTool_Row.TemplatedPartProperties.Contains(e.PropertyDescriptor.Name))
              {
                templatedPartChanged = true;
                return;
              }
            }
          }

          #endregion
        }
      }
    }
    #endregion
    #endregion
  }
}
