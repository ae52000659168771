/*
 * Drives the drawing edit form: it creates or loads one drawing row, binds it and its related
 * tables to the form's controls, and registers those tables with SpDatabase so that one save
 * writes them together. The base manager calls the overrides in a fixed order. New or Open picks
 * the table and row, AfterOpenAndNew binds the row and subscribes to events, BeforeSave asks for
 * confirmation and sets change flags, AfterSave refreshes the id and the lock, and BeforeClose
 * stops the worker threads, releases the locks and unsubscribes. The summary tabs load lazily: a
 * tab change starts one low-priority thread per tab, and that thread passes its form work to
 * MultiThreading.InvokeMethod. The five selected ids decide which key editors are enabled and form
 * the lock key.
 */
#region using

using DevComponents.AdvTree;
using DevComponents.Editors.DateTimeAdv;
using ElnoRa;
using ElnoRa.Chart;
using ElnoRa.Chart.Pie;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Document;
using NormeLin.Base.DocLink;
using NormeLin.Base.ExecutionClass;
using NormeLin.Base.Lock;
using NormeLin.Base.Material;
using NormeLin.Base.Painting;
using NormeLin.Base.Project;
using NormeLin.Base.Treatment;
using NormeLin.Plm.AssemblyTool;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Drawing_Fbk_Typ;
using NormeLin.Plm.Drawing_Rev;
using NormeLin.Plm.Drawing_Status_Evol;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.Feedback_Type;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.Plan.DrawingProvisionalWeight;
using NormeLin.Plm.SummaryView;
using Jalvavel.Forms.Data;
using ZalneBex;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.TemplatedEntities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ProfileTypeCollection = ValvoNia.Base.TradCombos.ProfileTypeCollection;
using Traduction = ValvoNia.Base.Traduction;
using ChartControl = ElnoRa.Chart.ChartControl;
using Core = ValvoNia;
using DateTimeInputColumn = DevComponents.DotNetBar.Controls.DataGridViewDateTimeInputColumn;

#endregion using

namespace Jalvavel.Forms.Plm
{
  /// <summary>
  /// Edits a single drawing at a time; every handler below reads the shared _drawingRow, so it must
  /// be set by New or Open before AfterOpenAndNew, the tab handlers or the save overrides run.
  /// </summary>
  public class FormDrawingManager : FormStandardManager<FormDrawing>
  {
    #region Fields

    /// <summary>
    /// Table that owns the edited row. It is either a fresh query result or the caller's table from
    /// Drawingtable, and it is the one registered with SpDatabase.
    /// </summary>
    private Drawing_Table _tableDwg;
    /// <summary>
    /// Optional table set through Drawingtable. When present, New and Open reuse it instead of
    /// querying, LoadLock skips the visual lock, and BeforeClose skips DeleteLockVisu.
    /// </summary>
    private Drawing_Table _tableDwg_Arc;
    private Drawing_Row _drawingRow;
    /// <summary>
    /// Status history of the drawing. It is filled only when Param.DrawingStatus is on; otherwise
    /// it stays null, and the handlers that use it check for that.
    /// </summary>
    private Drawing_Status_Evol_Table _tableDwgSta;
    /// <summary>
    /// Provisional weight rows. They are loaded only when the scheduling module is present and
    /// ShowFeedbackTypTable is true; otherwise the provisional tab is hidden.
    /// </summary>
    private DrawingProvisionalWeight_Table _tableProvWeight;
    private Drawing_Fbk_Typ_Table _drawingFbkTypeTable;
    /// <summary>
    /// View bound to dgvFbkDrawing that combines the company's feedback types with this drawing's
    /// feedback type rows.
    /// </summary>
    private FeedbackSchedulingView _feedbackSchedulingView;
    private Feedback_Type_Table _feedbackTypes;

    /// <summary>
    /// -1 means nothing is selected. DefineAddEnabled compares _idProject with -1, and LoadLock
    /// builds the lock key from all five ids.
    /// </summary>
    private int _idContract = -1;
    private int _idProject = -1;
    private int _idDrawing = -1;
    private int _idAssembly = -1;
    private int _idPart = -1;

    /// <summary>
    /// Passed to every SummaryView_Factory query so that the summaries read archive data when it is
    /// set.
    /// </summary>
    private bool fromArchive = false;
    /// <summary>
    /// Recomputed by _drawingRow_PropertyChanged each time one of
    /// Drawing_Row.TemplatedDrawingProperties changes.
    /// </summary>
    private bool _templatedDrawingChanged;

    /// <summary>
    /// A null thread means that tab has not been loaded for the current row. The tab handlers start
    /// a thread only when the field is null, and AfterOpenAndNew resets all four to null.
    /// </summary>
    private Thread _thrInformations;
    private Thread _thrSynthese;
    private Thread _thrSyntheseLongueur;
    private Thread _thrSyntheseWeight;
    /// <summary>
    /// Built on tsGeneral; the worker threads hand each piece of form work to its InvokeMethod.
    /// </summary>
    private MultiThreading _multiThreading;

    /// <summary>
    /// Sort on the status name, descending. It is built in AfterOpenAndNew and applied to the
    /// status table in AfterSave when a status row was added.
    /// </summary>
    private ListSortDescriptionCollection _filter;
    /// <summary>
    /// Set by _tableDwgSta_RowAdded and cleared by a BeforeSave that was not cancelled.
    /// </summary>
    private bool _statusRowAdded;
    /// <summary>
    /// True when the saved status is Fabrication, Preparation or Final, so that AfterSave calls
    /// ChangeFormStatus(true).
    /// </summary>
    private bool _filtered;

    /// <summary>
    /// Loaded on first use by GetImage and kept for later nodes.
    /// </summary>
    private ProfileTypeCollection _profileCategories;
    /// <summary>
    /// Shared formatter. New and Open set its unit from the project's COM_UNI, and FillNode
    /// switches its measurement type between Length and Weight before each value.
    /// </summary>
    private UnitConverter _unitConverter;

    private PartTool_Table tblPartTool;
    private AssemblyTool_Table tblAssemblyTool;

    /// <summary>
    /// Summary by profile category. LoadSummaryTree fills it and SummarizeProfiles reads it again
    /// each time the chart selection changes.
    /// </summary>
    private SummaryView_Table tblSummaryView;
    private DpiManager dpi = DpiManager.GetDefault();

    /// <summary>
    /// Created on demand by LoadAttachments. Cancel drops it so that the next load reads it again.
    /// </summary>
    private DocLink_Table _tblDocLink;
    /// <summary>
    /// Read once when the manager is built. Cancel and UnhandleEvents ask ModuleManager again
    /// instead of using this field.
    /// </summary>
    private bool _productionSchedulingModule = ModuleManager.Manager.HaveModule(Features.ProductionScheduling);
    private bool _showFeedbackTypeTable;
    private bool _flagDrawingFeedbackTypeChanged;
    private bool _isNew;

    /// <summary>
    /// Must be set before AfterOpenAndNew runs, since that method builds the provisional and
    /// feedback grids only when it is true.
    /// </summary>
    public bool ShowFeedbackTypTable
    {
      get => _showFeedbackTypeTable;
      set
      {
        // The value is ANDed with module availability, so setting true without the
        // ProductionScheduling module still hides the planning tab and stores false.
        bool show = _productionSchedulingModule && value;
        _showFeedbackTypeTable = show;
        Form.tiPlanification.Visible = show;
      }
    }

    /// <summary>
    /// Set by BeforeSave to the project entity of the drawing when DWG_PRODUCTION_SCHEDULING was
    /// modified; otherwise it keeps its earlier value.
    /// </summary>
    private ProjectEntity _isRenamed;

    private PieChart _PieChartProfilePrd;
    private PieChart _PieChartLength;
    private PieChart _PieChartWeightPdr;
    /// <summary>
    /// Company of the drawing's project, taken in New or Open and used to fetch the feedback types.
    /// </summary>
    private int _cpyId;

    /// <summary>
    /// Indique si le modèle du dessin PPR a chagé
    /// </summary>
    public bool TemplatedDrawingChanged => _templatedDrawingChanged;
    public bool IsNew => _isNew;

    public ProjectEntity IsRenamed => _isRenamed;

    public bool FlagDrawingFeedbackTypeChanged
    {
      get => _flagDrawingFeedbackTypeChanged;
      private set => _flagDrawingFeedbackTypeChanged = value;
    }

    #endregion Fields

    #region Properties

    /// <summary>
    /// Exposes the optional archive table (_tableDwg_Arc), not the working table; assign it before
    /// New or Open to make them reuse it.
    /// </summary>
    public Drawing_Table Drawingtable
    {
      get
      {
        return _tableDwg_Arc;
      }
      set
      {
        _tableDwg_Arc = value;
      }
    }

    public Drawing_Row DrawingRow
    {
      get
      {
        return _drawingRow;
      }
      set
      {
        _drawingRow = value;
      }
    }

    #region Greffe ModeManager

    /// <summary>
    /// Every id setter calls DefineAddEnabled, so assigning ids also switches the project key
    /// editor and the New button.
    /// </summary>
    public int SelectedContract
    {
      get
      {
        return _idContract;
      }
      set
      {
        _idContract = value;
        DefineAddEnabled();
      }
    }

    /// <summary>
    /// Projet selectionne.
    /// </summary>
    public int SelectedProject
    {
      get
      {
        return _idProject;
      }
      set
      {
        _idProject = value;
        DefineAddEnabled();
      }
    }

    /// <summary>
    /// Dessin selectionne.
    /// </summary>
    public int SelectedDrawing
    {
      get
      {
        return _idDrawing;
      }
      set
      {
        _idDrawing = value;
        DefineAddEnabled();
      }
    }

    /// <summary>
    /// Assemblage selectionne.
    /// </summary>
    public int SelectedAssembly
    {
      get
      {
        return _idAssembly;
      }
      set
      {
        _idAssembly = value;
        DefineAddEnabled();
      }
    }

    /// <summary>
    /// Piece selectionne.
    /// </summary>
    public int SelectedPart
    {
      get
      {
        return _idPart;
      }
      set
      {
        _idPart = value;
        DefineAddEnabled();
      }
    }
    #endregion Greffe ModeManager

    /// <summary>
    /// Decides whether the summary queries read archive data.
    /// </summary>
    public bool FromArchive
    {
      get
      {
        return fromArchive;
      }
      set
      {
        fromArchive = value;
      }
    }

    #endregion Properties

    /// <summary>
    /// Builds the fixed part of the form from global parameters: control visibility and positions,
    /// combo sources, column visibility, field limits and the three pie charts.
    /// </summary>
    public FormDrawingManager() : base()
    {
      SetReadOnlyControlsException(Form.barChartLengths, Form.barChartProfil, Form.barChartWeight);

      _multiThreading = new MultiThreading(Form.tsGeneral);

      FlagDrawingFeedbackTypeChanged = false;
      _idContract = -1;
      _idProject = -1;
      _idDrawing = -1;
      _idAssembly = -1;
      _idPart = -1;

      // With plan quantities on, the quantity field and label move to fixed pixel positions and
      // the info panel moves down to make room for them.
      if (ValvoNia.Base.Param.bQuantitePlan)
      {
        Form.iiQuantity.Location = new System.Drawing.Point(133, 39);
        Form.lblQuantity.Location = new System.Drawing.Point(11, 39);
        Form.pnlInfosGen.Location = new System.Drawing.Point(4, 62);
        Form.lblPceGuid.Location = new System.Drawing.Point(215, 38);
      }

      Form.iiQuantity.Visible = ValvoNia.Base.Param.bQuantitePlan;
      Form.lblQuantity.Visible = ValvoNia.Base.Param.bQuantitePlan;

      Form.lblStatut.Visible = ValvoNia.Base.Param.DrawingStatus;
      Form.cbDWG_CAT.Visible = ValvoNia.Base.Param.DrawingStatus;

      if (ValvoNia.Base.Param.ProdPriorityMode != ProdPriorityMode.Drawing)
      {
        Form.lblPriority.Visible = false;
        Form.iiPriority.Visible = false;
      }

      // Starting state matches DefineAddEnabled with no project selected: the project key is
      // editable, New is disabled and drawing keys are not auto-created.
      Form.ecCle0.Enabled = true;
      Form.ecCle0.ReadOnly = false;
      DisableBtnNew = true;
      Form.ecCle1.AutoCreation = false;

      Form.tiStatus.Visible = ValvoNia.Base.Param.DrawingStatus;

      ChampObligatoire(Form.tbDrawing);

      // cbDWG_CAT gets a DrawingStatusCollection as its source only here; AfterOpenAndNew casts
      // the DataSource back to that type to filter it.
      if (ValvoNia.Base.Param.DrawingStatus)
      {
        DrawingStatusCollection imgstatus;
        imgstatus = NormeLin.Base.Param.Param_Factory.GetDrawingStatusCollection();
        ElnoRa.SP_Traduction.TradProjectStatusTypeCollection(imgstatus, false);
        Form.cbDWG_CAT.DataSource = imgstatus;
      }
      Form.tiPlanification.Visible = _productionSchedulingModule;

      this.Form.nodeProfile.Text = ValvoNia.Base.Traduction.TradWord(this.Form.nodeProfile.Text);
      this.Form.nodeProfileCat.Text = ValvoNia.Base.Traduction.TradWord(this.Form.nodeProfileCat.Text);

      // Lengths and weights in the summaries are shown with two decimals. The unit is replaced
      // later by the project's unit in New or Open.
      _unitConverter = new ValvoNia.Base.Tools.UnitConverter();
      _unitConverter.SP_Unite = ValvoNia.Base.Param.Unite;
      _unitConverter.SP_Nb_Decimale = 2;
      _unitConverter.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;

      this.Form.tsSynthese.SelectedTab = this.Form.tiSyntheseProfil;
      // Hides the id columns of the two tool grids, and makes both grids read-only.
      Form.dgvPartTool.Columns["PRT_ID"].Visible = false;
      Form.dgvPartTool.Columns["PAR_BAS_ID"].Visible = false;
      Form.dgvAssemblyTool.Columns["AST_ID"].Visible = false;
      Form.dgvAssemblyTool.Columns["ASC_GDE_ID"].Visible = false;

      Form.dgvPartTool.ReadOnly = true;
      Form.dgvAssemblyTool.ReadOnly = true;

      // The 31-character limit on the drawing name matches the truncation applied in New.
      Form.tbDrawing.MaxLength = 31;
      Form.tbDescription.MaxLength = 60;
      Form.tbDessinateur.MaxLength = 31;

      Form.dbstbExcCls.ModeRequete = true;
      // Execution classes offered are limited to those of the current company.
      Form.dbstbExcCls.Requete = ExecutionClass_Factory.sRequeteExecutionClassesForCompany(ValvoNia.Base.CurrentCompany.ID);
      Form.lblExcCls.Visible = ValvoNia.Base.Param.GestionNormeEN1090;
      Form.dbstbExcCls.Visible = ValvoNia.Base.Param.GestionNormeEN1090;

      Form.lblPrepDegree.Visible = ValvoNia.Base.Param.PreparationDegreeManagement;
      Form.dbstbPrepDegree.Visible = ValvoNia.Base.Param.PreparationDegreeManagement;

      // The group stays visible when at least one of its three optional features is enabled.
      Form.grpMisc.Visible = ValvoNia.Base.Param.GestionNormeEN1090 ||
                                 ValvoNia.Base.Param.ProdPriorityMode == ProdPriorityMode.Drawing ||
                                 ValvoNia.Base.Param.PreparationDegreeManagement;

      Form.tbmDwgPds.SP_Unite = ValvoNia.Base.Param.Unite;
      Form.iiQuantity.MaxValue = 9999;

      // Hidden by default; Open shows it when the drawing has GUID-tracked parts.
      Form.lblPceGuid.Visible = false;
      if (ValvoNia.Base.Param.PreparationDegreeManagement)
      {
        Form.dbstbPrepDegree.Requete = NormeLin.Base.EnumTable.Enum_Factory.GetPrepDegreeEnumQuery(true);
        Form.dbstbPrepDegree.ModeRequete = true;
        Form.dbstbPrepDegree.GetValRequete = true;
      }

      // Each chart object is created once and attached to its control; the summary methods later
      // replace only its points through SetPoints.
      _PieChartProfilePrd = new PieChart();
      Form.profileTypesChartControl.SetChart(_PieChartProfilePrd, false);

      _PieChartLength = new PieChart();
      Form.lengthsChartControl.SetChart(_PieChartLength, false);

      _PieChartWeightPdr = new PieChart();
      Form.weightsChartControl.SetChart(_PieChartWeightPdr, false);

      /* ProjectManagement */
      Form.lblWeightPrd.Visible = Form.tbmWeightPrd.Visible = Form.pbWeightPrd.Visible = Param.GestionProduit;
      if (Param.GestionProduit)
      {
        Form.gpProductManagement.Visible = true;
      }
    }

    #region FormManager overloads

    /// <summary>
    /// Actions avant sauvegarde
    /// </summary>
    /// <param name="e"></param>
    protected override void BeforeSave(CancelEventArgs e)
    {
      base.BeforeSave(e);

      //Reinit les projets en cours d'ordonnancement
      if (_drawingRow.IsFieldUpdate(nameof(Drawing_Row.DWG_PRODUCTION_SCHEDULING))) //Si le champ a été modifié
        _isRenamed = _drawingRow.ToProjectEntity(true); //enregistrement des projets pour mise a jour

      // Only Fabrication, Preparation and Final ask for an OK/Cancel confirmation; choosing Cancel
      // cancels the save. Any other status saves without a prompt.
      DrawingStatus status = (DrawingStatus)_drawingRow.DWG_CATint;
      switch (status)
      {
        case DrawingStatus.Fabrication: //Etat fabrication

          e.Cancel = ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("."), ValvoNia.Base.Traduction.TradWord("."),
                         ValvoNia.Base.Enums.SP_Message_Image.Question,
                               MessageBoxButtons.OKCancel) == DialogResult.Cancel;
          break;

        case DrawingStatus.Preparation: //Etat préparation

          e.Cancel = ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("."), ValvoNia.Base.Traduction.TradWord("."),
                         ValvoNia.Base.Enums.SP_Message_Image.Question,
                               MessageBoxButtons.OKCancel) == DialogResult.Cancel;
          break;

        case DrawingStatus.Final: //Etat Final

          e.Cancel = ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("."), ValvoNia.Base.Traduction.TradWord("."),
                         ValvoNia.Base.Enums.SP_Message_Image.Question,
                               MessageBoxButtons.OKCancel) == DialogResult.Cancel;
          break;
      }

      // After a confirmed save, the pending-sort flag is cleared and _filtered records whether
      // AfterSave must switch the form status.
      if (!e.Cancel)
      {
        _statusRowAdded = false;
        _filtered = (status == DrawingStatus.Fabrication || status == DrawingStatus.Preparation || status == DrawingStatus.Final);
      }

      // Feedback type changes are flagged only for an existing drawing. GetChanges returns null
      // when nothing changed, and that case leaves the flag alone.
      if (!bEnCreation)
      {
        if (!e.Cancel)
        {
          //check for changes in drawingfeedbacktype table
          if (_drawingFbkTypeTable != null)
          {
            DataTable changedTable = _drawingFbkTypeTable.GetDataTable().GetChanges();
            if (changedTable != null && changedTable.Rows?.Count > 0)
            {
              FlagDrawingFeedbackTypeChanged = true;
            }
          }
        }
      }

      if (!bEnCreation)
      {
        if (!e.Cancel)
        {
          if (_drawingRow != null && !_drawingRow.DWG_FIN_PROD.IsNullOrDbNull())
          {
            // Compares the original and current versions of DWG_FIN_PROD. For example, an original
            // DBNull and a new date are not equal, so the flag is raised; clearing the date skips
            // this check because the current value is null.
            if (!Object.Equals(_drawingRow.DataRow[nameof(Drawing_Row.DWG_FIN_PROD), DataRowVersion.Original], _drawingRow.DataRow[nameof(Drawing_Row.DWG_FIN_PROD), DataRowVersion.Current]))
            {
              FlagDrawingFeedbackTypeChanged = true;
            }
          }
        }
      }

      // Copies a positive DWG_ID into every feedback type row. A new drawing has no id yet;
      // tableDwg_OnAfterInsertRowInDatabase copies it after the insert.
      if (_drawingFbkTypeTable != null)
      {
        if (_drawingRow != null && _drawingRow.DWG_ID.ToInt32(0) > 0)
        {
          foreach (Drawing_Fbk_Typ_Row f in _drawingFbkTypeTable)
          {
            f.DWG_ID = _drawingRow.DWG_ID;
          }
        }
      }
    }

    /// <summary>
    /// Nouveau Dessin
    /// </summary>
    /// <param name="key1"></param>
    /// <param name="nom"></param>
    protected override void New(string key1, string nom)
    {
      // key1 is the project id and nom the name typed by the user. The new row takes its defaults
      // from the project before it is added to the table.
      Project_Row projectRow;

      // GetById(-1) is used to get an empty table with the drawing schema when no archive table is
      // supplied.
      _tableDwg = (_tableDwg_Arc == null) ? Drawing_Factory.GetById(-1) : _tableDwg_Arc;
      _drawingRow = new Drawing_Row(_tableDwg.GetTable());

      // Truncated to 31 characters, the same limit as tbDrawing.MaxLength.
      nom = nom.SP_Substring(0, 31);

      _drawingRow.DWG_NAM = nom;

      // key1 falls back to 0 when it is not numeric.
      projectRow = Project_Factory.GetById(key1.ToInt32(0)).GetFirst();

      _unitConverter.SP_Unite = (ValvoNia.Base.Enums.Unite)projectRow.COM_UNI.ToInt32(0);

      // The drawing inherits the project's material, treatment and painting; AfterOpenAndNew later
      // fills their display names.
      _drawingRow.MAT_ID = projectRow.MAT_ID;
      _drawingRow.TRT_ID = projectRow.TRT_ID;
      _drawingRow.PNT_ID = projectRow.PNT_ID;

      _drawingRow.COM_ID = key1;
      _drawingRow.COM_NAM = projectRow.COM_NAM;
      _cpyId = projectRow.CPY_ID.ToInt32(0);

      if (ValvoNia.Base.Param.GestionProduit)
      {
        _drawingRow.COM_MAJO = projectRow.COM_MAJO;
        // In New, a missing family falls back to -1; Open passes 0 as the fallback.
        _drawingRow.SetComFamId(projectRow.FAM_ID.ToInt32(-1));
      }
      if (Param.GestionRevision)
      {
        // With revisions on, the drawing starts at the project's current revision count.
        _drawingRow.DWG_REV = System.Convert.ToInt32(projectRow.COM_NB_REV);
      }

      _isNew = true;

      _tableDwg.NewRow(_drawingRow);
    }

    /// <summary>
    /// key2 is the drawing id. Without an archive table the row is queried by id; with one, the row
    /// is found by primary key and refreshed when IsUpToDate reports it stale.
    /// </summary>
    protected override void Open(string key1, string key2)
    {
      if (_tableDwg_Arc == null)
      {
        _tableDwg = Drawing_Factory.GetById(System.Convert.ToInt32(key2));
        _drawingRow = _tableDwg.GetFirst();
      }
      else
      {
        _tableDwg = _tableDwg_Arc;
        _drawingRow = _tableDwg.FindPrimaryKey(System.Convert.ToInt32(key2));
        if (!_drawingRow.IsUpToDate())
          _drawingRow.UpdateRow();
      }
      if (Param.GestionRevision)
      {
        // Revision number is read from the project each time the drawing is opened.
        _drawingRow.ComNbRev = NormeLin.Base.Project.Project_Factory.NumeroRevisionActuel(System.Convert.ToInt32(_drawingRow.COM_ID));
      }
      Project_Row projectRow = Project_Factory.GetById(_drawingRow.COM_ID.ToInt32()).GetFirst();

      if (ValvoNia.Base.Param.GestionProduit)
      {
        _drawingRow.SetComFamId(projectRow.FAM_ID.ToInt32(0));
      }

      _unitConverter.SP_Unite = (ValvoNia.Base.Enums.Unite)projectRow.COM_UNI.ToInt32(0);

      _cpyId = projectRow.CPY_ID.ToInt32(0);

      if (ValvoNia.Base.Param.DrawingStatus)
      {
        // A drawing with a blank name gets its main fields disabled and its mandatory-field marks
        // removed.
        if (_drawingRow.DWG_NAM.ToString().Trim() == String.Empty)
        {
          Form.tbDrawing.Enabled = false;
          Form.dbstbMaterial.Enabled = false;
          Form.dbstbPainting.Enabled = false;
          Form.dbstbTreatment.Enabled = false;
          Form.iiQuantity.Enabled = false;

          ResetChampsObligatoire();
        }
      }
      if (Param.bQuantitePlan)
      {
        if (Param.GestionGuid)
        {
          // When the drawing has GUID parts, the quantity is locked and the GUID label is shown
          // instead.
          if (Part_Factory.GetPartBooGuid(Convert.ToInt32(key2)).Rows.Count > 0)
          {
            Form.lblPceGuid.Visible = true;
            Form.iiQuantity.Enabled = false;
          }
        }
      }
      // SelectedDrawing must be set before LoadLock, because the lock key and the visual lock both
      // use _idDrawing.
      SelectedDrawing = System.Convert.ToInt32(_drawingRow.DWG_ID.ToString());
      LoadLock();

      if (ValvoNia.Base.Param.DrawingStatus)
      {
        //Desactiver modif/suppr
        if (_drawingRow.DWG_CATint == (int)DrawingStatus.Fabrication || _drawingRow.DWG_CATint == (int)DrawingStatus.Preparation || _drawingRow.DWG_CATint == (int)DrawingStatus.Final)
        {
          // Called after LoadLock, so the rights from this new Function object replace whatever
          // locking set before.
          SetDroits(new Function());
        }
      }
    }

    /// <summary>
    /// Apres chargement et new
    /// </summary>

    protected override void AfterOpenAndNew()
    {
      // Synthèse
      _thrInformations = null;

      // Totals are cleared so that values from a previous drawing do not show before the
      // information thread fills them.
      Form.tbmWeightGross.SP_Val = 0d;
      Form.tbmWeightPrd.SP_Val = 0d;
      Form.tbmNetWeight.SP_Val = 0d;
      Form.tbmArea.SP_Val = 0d;

      Form.tbmWeightGross.SP_Unite = ValvoNia.Base.Param.Unite;
      Form.tbmWeightPrd.SP_Unite = ValvoNia.Base.Param.Unite;
      Form.tbmNetWeight.SP_Unite = ValvoNia.Base.Param.Unite;
      Form.tbmArea.SP_Unite = ValvoNia.Base.Param.Unite;

      // Nulled so each summary tab loads again for the row that was just opened or created.
      _thrSynthese = null;
      _thrSyntheseLongueur = null;
      _thrSyntheseWeight = null;

      Form.drawing_RowBindingSource.DataSource = _drawingRow;

      // Registering with SpDatabase makes the drawing table part of the form's save; each related
      // table below is added the same way.
      SpDatabase.Add(_tableDwg);

      if (Param.GestionRevision)
      {
        Drawing_Rev_Table rev = Drawing_Rev_Factory.GetDrawingRevEmpty();
        _tableDwg.DrawingRevTable = rev;
        SpDatabase.Add(rev);
      }

      //Gestion des Status
      _tableDwg.OnAfterInsertRowInDatabase += tableDwg_OnAfterInsertRowInDatabase;

      if (ValvoNia.Base.Param.DrawingStatus)
      {
        if (bEnCreation)
        {
          // Id -1 yields an empty status table for a new drawing, and BindIntToStatus writes the
          // combo's status name into the row.
          _tableDwgSta = Drawing_Status_Evol_Factory.GetByDwgIdWithNam(-1);
          BindIntToStatus();
        }
        else
        {
          _tableDwgSta = Drawing_Status_Evol_Factory.GetByDwgIdWithNam(_drawingRow.DWG_ID.ToInt32());
        }

        // STA_ENT accepts null so that status rows without a header can still be added.
        _tableDwgSta.GetTable().Columns[Drawing_Status_Evol_Table.cln_STA_ENT].AllowDBNull = true;
        _tableDwg.DrawingStatusEvolTable = _tableDwgSta;
        _tableDwg.RevisionNestingStatusChanged += tableDwg_RevisionNestingStatusChanged;
        _tableDwgSta.RowAdded += _tableDwgSta_RowAdded;
        SpDatabase.Add(_tableDwgSta);

        if (ValvoNia.Base.Param.GestionRevision)
        {
          // DWG_ID column is shown only with revisions on.
          Form.dgvStatus.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(nameof(Drawing_Row.DWG_ID), "int", 50));
        }
        Form.dgvStatus.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(Drawing_Table.rowSTA_NAM, "nvarchar(24)", true, ValvoNia.Base.Traduction.TradWord(""), 160));
        Form.dgvStatus.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(Drawing_Table.rowSTA_ENT, "nvarchar(64)", 120));
        Form.dgvStatus.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(Drawing_Table.rowSTA_DAT, "datetime", true, ValvoNia.Base.Traduction.TradWord(""), 160));

        Form.dgvStatus.DataSource = _tableDwgSta;
        Form.tiStatus.Visible = true;

        // Sort and combo filtering apply to every status except Fabrication and Preparation, so
        // Final and the open statuses have their choices filtered by the current status.
        if (_drawingRow.DWG_CATint != (int)DrawingStatus.Fabrication && _drawingRow.DWG_CATint != (int)DrawingStatus.Preparation)
        {
          ListSortDescription sort;
          sort = new ListSortDescription(TypeDescriptor.GetProperties(typeof(Drawing_Status_Evol_Row))[Drawing_Status_Evol_Table.rowSTA_NAM], ListSortDirection.Descending);
          ListSortDescription[] sorts = new ListSortDescription[] { sort };
          _filter = new ListSortDescriptionCollection(sorts);
          ((DrawingStatusCollection)Form.cbDWG_CAT.DataSource).FilterBy((DrawingStatus)_drawingRow.DWG_CATint);
        }
      }
      Form.dbstbMaterial.Requete = Material_Factory.requeteGetByMatScope(1);

      _drawingRow.PropertyChanged += _drawingRow_PropertyChanged;

      // Id 0 for a new drawing. AllowNew false removes the add row from the read-only tool grids.
      tblPartTool = PartTool_Factory.GetByDwgId(_drawingRow.DWG_ID.ToInt32(0));
      Form.dgvPartTool.SetTable(tblPartTool);
      ((BindingSource)Form.dgvPartTool.DataSource).AllowNew = false;

      tblAssemblyTool = AssemblyTool_Factory.GetByDwgId(_drawingRow.DWG_ID.ToInt32(0));
      Form.dgvAssemblyTool.SetTable(tblAssemblyTool);
      ((BindingSource)Form.dgvAssemblyTool.DataSource).AllowNew = false;

      Form.lblSubAssembly.Visible = Param.bPreAssemblage;
      Form.pbDistinctNbSubAssembly.Visible = Param.bPreAssemblage;
      Form.pbNbSubAssembly.Visible = Param.bPreAssemblage;
      Form.tbNbSubAssembly.Visible = Param.bPreAssemblage;
      Form.tbNbDistinctSubAssembly.Visible = Param.bPreAssemblage;

      // Fonts are set once here and updated afterwards by _drawingRow_PropertyChanged when the
      // related field changes.
      if (Param.GestionNormeEN1090)
      {
        this.SetupEXc();
      }
      if (Param.PreparationDegreeManagement)
      {
        SetupPreparaionDegree();
      }

      // The provisional weight and feedback grids are built only when both the module and
      // ShowFeedbackTypTable are on; otherwise the provisional tab is hidden.
      if (_productionSchedulingModule && _showFeedbackTypeTable)
      {
        #region Initialisation du tableau des provisoires

        Form.dgvProvisional.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(DrawingProvisionalWeight_Table.DPR_DAT, DrawingProvisionalWeight_Table.TABLE_NAME, true, ValvoNia.Base.Traduction.TradWord("Date")));

        Form.dgvProvisional.SetNewRowReadOnlyProperty("DPR_ID");

        DateTimeInputColumn column = ElnoRa.SP_DataGridViewColumn.AddDateTimeInputColumn(DrawingProvisionalWeight_Table.DPR_PDS, DrawingProvisionalWeight_Table.TABLE_NAME, false, false, false, default(eDateTimeSelectorVisibility));
        column.HeaderText = ValvoNia.Base.Traduction.TradWord("Poids Position");
        Form.dgvProvisional.Columns.Add(column);
        Form.dgvProvisional.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn(DrawingProvisionalWeight_Table.DPR_QTY, DrawingProvisionalWeight_Table.TABLE_NAME, ValvoNia.Base.Traduction.TradWord("Quantité"), Param.Unite, Core.Base.Enums.MeasurementType.Weight, true));

        // Provisional rows are registered for saving. AddDependency ties their DWG_ID column to
        // the drawing's DWG_ID, so rows of a new drawing are linked to the id it receives.
        _tableProvWeight = DrawingProvisionalWeight_Factory.GetByDrawingId(_drawingRow.DWG_ID.ToInt32(0));

        Form.dgvProvisional.DataSource = _tableProvWeight;

        SpDatabase.Add(_tableProvWeight);

        SpDatabase.AddDependency(_tableProvWeight, new string[] { DrawingProvisionalWeight_Table.DWG_ID }, _tableDwg, new string[] { nameof(Drawing_Row.DWG_ID) }, string.Empty);

        _feedbackTypes = Feedback_Type_Factory.GetByCpyId(_cpyId);

        _drawingFbkTypeTable = Drawing_Fbk_Typ_Factory.GetByDwgId(_drawingRow.DWG_ID.ToInt32(0));

        if (_drawingFbkTypeTable != null)
        {
          SpDatabase.Add(_drawingFbkTypeTable);
          // For an existing drawing, each feedback row gets the larger of the row's id and
          // SelectedDrawing.
          if (_drawingRow.DWG_ID.ToInt32(0) > 0)
          {
            foreach (Drawing_Fbk_Typ_Row f in _drawingFbkTypeTable)
            {
              f.DWG_ID = System.Math.Max(_drawingRow.DWG_ID.ToInt32(0), SelectedDrawing);
            }
          }
        }

        SetupDwgFBk();

        // Within this block ShowFeedbackTypTable is always true, so the grid is editable and the
        // view is not read-only.
        _feedbackSchedulingView = new FeedbackSchedulingView(FeedbackDataIdentifier.Drawing, _feedbackTypes, _drawingFbkTypeTable, _drawingRow, FeedbackSchedulingViewMode.Editable, PlanProjectType.Drawing, false);

        Form.dgvFbkDrawing.EditGrid = ShowFeedbackTypTable;
        _feedbackSchedulingView.IsReadOnly = !ShowFeedbackTypTable;
        // For a new drawing the view may change its origin id; AfterSave then sets it to the id
        // assigned on insert.
        if (bEnCreation)
        {
          _feedbackSchedulingView.AllowOriginIdChangeAndResetAfterSave = true;
        }

        Form.dgvFbkDrawing.DataSource = _feedbackSchedulingView;

        Form.dgvProvisional.EnableButtonNewInBar = false;
        // Holding any one of the create, modify or delete rights grants all three on the
        // provisional grid.
        if (Function.bCreation || Function.bModification || Function.bDelete)
        {
          Form.dgvProvisional.Function = new Function { bCreation = true, bModification = true, bDelete = true };
          _tableProvWeight.AllowNew = true;
          _tableProvWeight.AllowEdit = true;
          Form.dgvProvisional.EditGrid = false;
          Form.dgvProvisional.AllowUserToAddRows = true;
          Form.dgvProvisional.AllowUserToDeleteRows = true;
          Form.dgvProvisional.AllowUserToChangeEditGrid = true;
        }
        else
        {
          _tableProvWeight.AllowNew = false;
          _tableProvWeight.AllowEdit = false;
          Form.dgvProvisional.AllowUserToChangeEditGrid = false;
          Form.dgvProvisional.AllowUserToDeleteRows = false;
        }
        // Each new row gets default date and weight values from tableProvWeight_AddingNew.
        _tableProvWeight.AddingNew += tableProvWeight_AddingNew;

        #endregion Initialisation du tableau des provisoires
      }
      else
      {
        Form.tiProvisional.Visible = false;
      }

      if (!Param.GestionProduit)
      {
        // Without product management the weight label and field move up 30 units, then go through
        // DPI scaling. For example, Y = 100 becomes dpi.GetY(70).
        int iHeigth = -30;
        Form.lbTheoreticalWeight.Location = new System.Drawing.Point(Form.lbTheoreticalWeight.Location.X, dpi.GetY(Form.lbTheoreticalWeight.Location.Y + iHeigth));
        Form.tbmDwgPds.Location = new System.Drawing.Point(Form.tbmDwgPds.Location.X, dpi.GetY(Form.tbmDwgPds.Location.Y + iHeigth));
      }

      if (!Param.bPreAssemblage)
      {
        // Without pre-assembly the area label and field move up 25 units in the same way.
        int iHeigth = -25;
        Form.lblArea.Location = new System.Drawing.Point(Form.lblArea.Location.X, dpi.GetY(Form.lblArea.Location.Y + iHeigth));
        Form.tbmArea.Location = new System.Drawing.Point(Form.tbmArea.Location.X, dpi.GetY(Form.tbmArea.Location.Y + iHeigth));
      }

      if (bEnCreation)
      {
        if (_drawingRow.MAT_ID.ToInt32(0) > 0)
        {
          //Filling the material's combobox text manually because the MAT_ID is in the same line as the MAT_NAM
          if (_tableDwg.GetTable().Columns.Contains(nameof(Drawing_Row.MAT_NAM)))
            _drawingRow[nameof(Drawing_Row.MAT_NAM)] = Material_Factory.GetById(_drawingRow.MAT_ID.ToInt32(0)).FirstOrDefault().MAT_NAM;
        }

        if (_drawingRow.TRT_ID.ToInt32(0) > 0)
        {
          //Filling the treatment's combobox text manually because the TRT_ID is in the same line as the TRT_NAM
          if (_tableDwg.GetTable().Columns.Contains("TRT_NAM"))
            _drawingRow["TRT_NAM"] = Treatment_Factory.GetById(_drawingRow.TRT_ID.ToInt32(0)).FirstOrDefault().TRT_NOM;
        }

        if (_drawingRow.PNT_ID.ToInt32(0) > 0)
        {
          //Filling the painting's combobox text manually because the PNT_ID is in the same line as the PNT_NAM
          if (_tableDwg.GetTable().Columns.Contains("PNT_NAM"))
            _drawingRow["PNT_NAM"] = NormeLin.Base.Painting.Painting_Factory.GetById(_drawingRow.PNT_ID.ToInt32(0)).FirstOrDefault().PNT_NOM;
        }
      }
    }

    /// <summary>
    /// Drops the document link table so that attachments are read again from the database. They
    /// reload at once only when the attachments tab is showing.
    /// </summary>
    protected override void Cancel()
    {
      base.Cancel();

      if (_tblDocLink != null)
      {
        _tblDocLink.ListChanged -= _tblDocLink_ListChanged;
        SpDatabase.Remove(_tblDocLink);
        _tblDocLink = null;
      }

      if (Form.tsGeneral.SelectedTab == Form.tiAttachments)
      {
        LoadAttachments();
      }

      if (!ModuleManager.Manager.HaveModule(Features.ProductionScheduling))
        return;
      // Feedback view refreshes only when it exists and is shown, so grid values from before the
      // cancel are not left in place.
      if (_feedbackSchedulingView != null && ShowFeedbackTypTable)
      {
        _feedbackSchedulingView.Refresh();
      }
    }

    /// <summary>
    /// Each time the form becomes visible, the general tab is shown and focus goes to the name
    /// field; if Focus fails, the field is set as ActiveControl.
    /// </summary>
    protected override void FormVisible()
    {
      // On retourne sur l'onglet général
      Form.tsGeneral.SelectedTabIndex = 0;

      Form.tiAttachments.Visible = Param.ElectronicDocumentManagement;

      if (!Form.tbDrawing.Focus())
      {
        Form.ActiveControl = Form.tbDrawing;
      }
      if (Param.GestionProduit)
      {
        SetupCoefMajo();
        SetupFunctionalFamily();
      }
    }

    /// <summary>
    /// Supression d'un dessin
    /// </summary>
    protected override void Delete(CancelEventArgs e)
    {
      // A drawing is removed only when the lock allows deleting a contract element; otherwise the
      // delete is cancelled.
      if (LockFonction.CanDeleteContractElement(m_Lock))
        _tableDwg.Remove(_drawingRow);
      else
        e.Cancel = true;
    }

    protected override void BeforeClose()
    {
      // EndEdit commits cell edits in progress before the threads are stopped and changes are
      // cancelled.
      Form.dgvAssemblyTool.EndEdit();
      Form.dgvPartTool.EndEdit();
      Form.dgvProvisional.EndEdit();
      Form.dgvStatus.EndEdit();

      // For each started worker, the method spins while the thread is Running, then aborts and
      // joins it, showing a wait cursor meanwhile. Only the length and weight threads are nulled
      // here.
      if (_thrInformations != null)
      {
        this.Form.Cursor = Cursors.WaitCursor;
        while (_thrInformations.ThreadState == System.Threading.ThreadState.Running) ;
        _thrInformations.Abort();
        _thrInformations.Join();
        this.Form.Cursor = Cursors.Arrow;
      }

      if (_thrSynthese != null)
      {
        this.Form.Cursor = Cursors.WaitCursor;
        while (_thrSynthese.ThreadState == System.Threading.ThreadState.Running) ;
        _thrSynthese.Abort();
        _thrSynthese.Join();
        this.Form.Cursor = Cursors.Arrow;
      }

      if (_thrSyntheseLongueur != null)
      {
        this.Form.Cursor = Cursors.WaitCursor;
        while (_thrSyntheseLongueur.ThreadState == System.Threading.ThreadState.Running) ;
        _thrSyntheseLongueur.Abort();
        _thrSyntheseLongueur.Join();
        _thrSyntheseLongueur = null;
        this.Form.Cursor = Cursors.Arrow;
      }

      if (_thrSyntheseWeight != null)
      {
        this.Form.Cursor = Cursors.WaitCursor;
        while (_thrSyntheseWeight.ThreadState == System.Threading.ThreadState.Running) ;
        _thrSyntheseWeight.Abort();
        _thrSyntheseWeight.Join();
        _thrSyntheseWeight = null;
        this.Form.Cursor = Cursors.Arrow;
      }

      // For an existing drawing with Cancel enabled and not deleted, pending changes are
      // cancelled; during creation the unsaved row is removed from the table.
      if (!bEnCreation)
      {
        if (((FormDrawing)Form).tsBtnCancel.Enabled)
        {
          if (!_drawingRow.IsDelete)
          {
            Action_Cancel();
          }
        }
      }
      else
      {
        if (_tableDwg != null)
        {
          if (_drawingRow != null)
          {
            _tableDwg.Remove(_drawingRow);
          }
        }
      }

      // _tableDwg is dereferenced without a null check, so close assumes New or Open has run.
      _tableDwg.OnAfterInsertRowInDatabase -= tableDwg_OnAfterInsertRowInDatabase;

      if (_tableDwgSta != null)
      {
        _tableDwgSta.RowAdded -= _tableDwgSta_RowAdded;
      }

      //Déverrouillage
      if (m_Lock != null)
        LockFonction.DelVerrou(m_Lock);
      if (_tableDwg_Arc == null)
        LockFonction.DeleteLockVisu(Name);

      //Unsubscribe doclink
      _tblDocLink?.ClearSourceRowPropertyChangedEvent();

      if (_drawingRow != null)
        _drawingRow.PropertyChanged -= _drawingRow_PropertyChanged;

      //Enregistrer Url pour le prochain passage
      if ((_drawingRow != null) &&
          (_drawingRow.State != DataRowState.Added) && (_drawingRow.State != DataRowState.Detached))
      {
        Retour = new ElnoRa.Data.FormRetour(_drawingRow.DWG_ID.ToString(), _drawingRow.DWG_NAM.ToString());
      }

      base.BeforeClose();
    }

    /// <summary>
    /// Removes the unsaved row and deletes, by number, the documents attached while it was being
    /// created.
    /// </summary>
    protected override void AfterCancelNew()
    {
      if (_tableDwg != null)
      {
        if (_drawingRow != null)
        {
          _tableDwg.Remove(_drawingRow);
        }
      }

      if (_tblDocLink != null)
      {
        _tblDocLink.ClearSourceRowPropertyChangedEvent();
        ConnexionManager.Default.ExecDbCommandNonQuery(Document_Factory.GetCommandToDeleteWithDocNumList(_tblDocLink.GetDocNumList(), CurrentCompany.ID), true);
      }

      _drawingRow = null;
      _isNew = false;
    }

    /// <summary>
    /// Après sauvegarde
    /// </summary>
    protected override void AfterSave()
    {
      // After the first save the row has a real id, which is pushed into SelectedDrawing and is
      // used by the lock taken next.
      if (_drawingRow != null && _drawingRow.DWG_ID != null && _drawingRow.DWG_ID != DBNull.Value)
      {
        SelectedDrawing = Convert.ToInt32(_drawingRow.DWG_ID.ToString());
      }

      if (m_Lock == null)
        LoadLock();

      // New status rows are sorted by name, descending, with the sort built in AfterOpenAndNew.
      if (_statusRowAdded)
      {
        _tableDwgSta.ApplySort(_filter);
      }

      if (_productionSchedulingModule)
      {
        if (_showFeedbackTypeTable)
        {
          // Only a view created during creation gets the new id as its origin; the grid becomes
          // editable and enabled at the same time.
          if (_feedbackSchedulingView.AllowOriginIdChangeAndResetAfterSave)
          {
            _feedbackSchedulingView.IsReadOnly = false;
            _feedbackSchedulingView.OriginId = Convert.ToInt32(_drawingRow.DWG_ID.ToInt32(0));
            this.Form.dgvFbkDrawing.EditGrid = true;
            this.Form.dgvFbkDrawing.Enabled = true;
          }
        }
      }

      // Drawings saved in a frozen status switch the form through ChangeFormStatus(true).
      if (_filtered)
        ChangeFormStatus(true);
    }

    /// <summary>
    /// Each subscription here has a matching removal in UnhandleEvents; _tableProvWeight.AddingNew
    /// and _tblDocLink.ListChanged are subscribed elsewhere and removed there too.
    /// </summary>
    protected override void HandleEvents()
    {
      base.HandleEvents();

      this.Form.cbChart.SelectedIndexChanged += cbChart_SelectedIndexChanged;

      Form.dbstbTreatment.Load += dbstbTraitement_Load;
      Form.dbstbMaterial.Load += dbstbMatiere_Load;
      Form.dbstbPainting.Load += dbstbPeinture_Load;
      Form.dbstbProjectCategory.Load += dbstbProjectCategory_Load;

      Form.dgvStatus.CellFormatting += dgvStatus_CellFormatting;
      Form.ecCle1.Enter += ecCle1_Enter;
      Form.ecCle0.Enter += ecCle0_Enter;

      Form.tsGeneral.SelectedTabChanged += tsGeneral_SelectedTabChanged;
      base.Form.tsSynthese.SelectedTabChanged += tsSynthese_SelectedTabChanged;

      if (ValvoNia.Base.Param.GestionProduit)
      {
        this.Form.iiCoefMajo.ButtonClearClick += iiCoefMajo_ButtonClearClick;
      }
    }

    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();

      this.Form.cbChart.SelectedIndexChanged -= cbChart_SelectedIndexChanged;

      Form.dbstbTreatment.Load -= dbstbTraitement_Load;
      Form.ecCle0.Enter -= ecCle0_Enter;
      Form.ecCle1.Enter -= ecCle1_Enter;
      Form.dbstbMaterial.Load -= dbstbMatiere_Load;
      Form.dbstbPainting.Load -= dbstbPeinture_Load;

      Form.tsGeneral.SelectedTabChanged -= tsGeneral_SelectedTabChanged;
      Form.tsSynthese.SelectedTabChanged -= tsSynthese_SelectedTabChanged;

      Form.dgvStatus.CellFormatting -= dgvStatus_CellFormatting;

      Form.dbstbProjectCategory.Load -= dbstbProjectCategory_Load;

      if (ModuleManager.Manager.HaveModule(Features.ProductionScheduling))
      {
        if (_tableProvWeight != null)
        {
          _tableProvWeight.AddingNew -= tableProvWeight_AddingNew;
        }
      }
      if (ValvoNia.Base.Param.GestionProduit)
      {
        this.Form.iiCoefMajo.ButtonClearClick -= iiCoefMajo_ButtonClearClick;
      }

      if (_tblDocLink != null)
      {
        _tblDocLink.ListChanged -= _tblDocLink_ListChanged;
      }
    }

    /// <summary>
    /// Chargement des différents paramètres avant la génération du formulaire
    /// </summary>
    public override void Load()
    {
      // Revision controls are shown or hidden before base.Load runs.
      Form.lblRev.Visible = Form.tbRev.Visible = Param.GestionRevision;

      base.Load();
    }

    #endregion FormManager overloads

    /// <summary>
    /// Traduction des champs de l'information Générqle
    /// </summary>
    protected override void Trad()
    {
      base.Trad();

      // Chart choice items and the clear-button tooltip are translated in place from their current
      // text.
      Form.cbiQty.Text = Traduction.TradWord(Form.cbiQty.Text);
      Form.cbiPoids.Text = Traduction.TradWord(Form.cbiPoids.Text);
      Form.iiCoefMajo.ButtonClear.Tooltip = Traduction.TradWord(Form.iiCoefMajo.ButtonClear.Tooltip);
    }

    #region Private methods & events

    /// <summary>
    /// Opens the revision nesting dialog for the id carried by the event, only when it reports
    /// IsNecessary; the manager is disposed in every case.
    /// </summary>
    private void tableDwg_RevisionNestingStatusChanged(object sender, IDActionEventArgs e)
    {
      RevisionMefManager _form = new RevisionMefManager(e.ID);
      _form.Load();
      if (_form.IsNecessary)
      {
        _form.ShowDialog();
      }
      _form.Dispose();
      _form = null;
    }

    /// <summary>
    /// Runs after the drawing row is inserted, when DWG_ID has its database value, and copies it
    /// into the first status row and every feedback type row.
    /// </summary>
    private void tableDwg_OnAfterInsertRowInDatabase(object sender, SPRowInsertInDatabaseEventArgs e)
    {
      if (_tableDwgSta != null)
      {
        Drawing_Status_Evol_Row sta = _tableDwgSta.GetFirst();
        if (sta != null)
        {
          sta.DWG_ID = _drawingRow.DWG_ID;
        }
      }

      if (_drawingFbkTypeTable != null)
      {
        if (_drawingRow != null && _drawingRow.DWG_ID.ToInt32(0) > 0)
        {
          foreach (Drawing_Fbk_Typ_Row f in _drawingFbkTypeTable)
          {
            f.DWG_ID = _drawingRow.DWG_ID;
          }
        }
      }
    }

    /// <summary>
    /// Fills a new status row with the current user's name and a header, marks that a sort is
    /// pending, and may change the project status to match the drawing.
    /// </summary>
    private void _tableDwgSta_RowAdded(object sender, RowAddedEventArgs e)
    {
      NormeLin.Plm.Drawing_Status_Evol.Drawing_Status_Evol_Row sta = e.Row as NormeLin.Plm.Drawing_Status_Evol.Drawing_Status_Evol_Row;
      if (sta != null)
      {
        if (_tableDwgSta.GetTable().Columns.Contains("COM_NAM"))
        {
          sta["COM_NAM"] = ValvoNia.Base.CurrentUser.Name;
        }

        if (_tableDwgSta.GetTable().Columns.Contains(Drawing_Table.rowSTA_ENT))
        {
          //attribution entête à partir du statut de la table dessin s'il existe
          if (_tableDwg.GetTable().Columns.Contains(Drawing_Table.rowSTA_ENT))
          {
            sta[Drawing_Table.rowSTA_ENT] = _drawingRow[Drawing_Table.rowSTA_ENT];
          }
          else
          {
            // Without STA_ENT on the drawing table, the drawing row's header is written from the
            // selected status text; the new status row is not written in this branch.
            ValvoNia.Base.Collections.DrawingStatusType drawingStatus = this.Form.cbDWG_CAT.SelectedItem as ValvoNia.Base.Collections.DrawingStatusType;
            if (drawingStatus != null)
            {
              _drawingRow[Drawing_Table.rowSTA_ENT] = drawingStatus.Text;
            }
          }
        }
      }

      _statusRowAdded = true;

      NormeLin.Base.Project.Project_Table tblProject = Project_Factory.GetById(_drawingRow.COM_ID.ToInt32(0));
      if (tblProject != null)
      {
        //Mise à jour du statut du projet correspondant
        NormeLin.Base.Project.Project_Row project = tblProject.FirstOrDefault();

        // The project status takes the drawing's DWG_CAT and is saved at once, only when
        // CanDrawingStatusChangeProjectStatus allows it for the project's current category.
        if (FormGestionAffaireManager.CanDrawingStatusChangeProjectStatus(_drawingRow, project.COM_CATint.ToInt32(0)))
        {
          project.COM_CAT = _drawingRow.DWG_CAT;
          tblProject.FactorySave();
        }
      }
    }

    /// <summary>
    /// Takes the visual lock, except with an archive table, and then the write lock keyed on the
    /// five ids. If the visual lock fails, the form opens as BloqueEnEcriture.
    /// </summary>
    private void LoadLock()
    {
      bool res = true;

      if (_tableDwg_Arc == null)
        res = LockFonction.SetLockVisuForElement(Level.Drawing, Name, _idDrawing);

      // En visu si on ne peut pas le bloquer
      NormeLin.Base.Lock.LockKey id = null;
      if (res)
      {
        id = LockKey.Key(_idContract.ToString(), _idProject.ToString(), _idDrawing.ToString(), _idAssembly.ToString(), _idPart.ToString());
        Verrou = LockFonction.AddVerrou(Name, "plDrawing", id, out m_Lock);
      }
      else
        Verrou = Core.Base.Enums.Verrou.BloqueEnEcriture;
    }

    /// <summary>
    /// The four Load handlers tell each search box which manager form to open when a new entry is
    /// created from it.
    /// </summary>
    private void dbstbTraitement_Load(object sender, System.EventArgs e)
    {
      Form.dbstbTreatment.UserControlCreationType = typeof(Jalvavel.Forms.Base.FormTreatmentManager);
    }

    private void dbstbProjectCategory_Load(object sender, System.EventArgs e)
    {
      Form.dbstbProjectCategory.UserControlCreationType = typeof(Jalvavel.Forms.Base.FormProjectCategoryManager);
    }

    private void dbstbMatiere_Load(object sender, System.EventArgs e)
    {
      Form.dbstbMaterial.UserControlCreationType = typeof(Jalvavel.Forms.Base.FormMaterialManager);
    }

    private void dbstbPeinture_Load(object sender, System.EventArgs e)
    {
      Form.dbstbPainting.UserControlCreationType = typeof(Jalvavel.Forms.Base.FormPaintingManager);
    }

    /// <summary>
    /// Libelle des unités de mesure
    /// </summary>
    private void _drawingRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == nameof(Drawing_Row.MAT_ID))
      {
        if (_tableDwg.GetTable().Columns.Contains(nameof(Drawing_Row.MAT_NAM)))
        {
          // The name is copied from the search box text, since only the id is bound to the row.
          _drawingRow[nameof(Drawing_Row.MAT_NAM)] = Form.dbstbMaterial.Text;
        }
      }
      else if (e.PropertyName == nameof(Drawing_Row.TRT_ID))
      {
        if (_tableDwg.GetTable().Columns.Contains("TRT_NAM"))
        {
          _drawingRow["TRT_NAM"] = Form.dbstbTreatment.Text;
        }
      }
      else if (e.PropertyName == nameof(Drawing_Row.PNT_ID))
      {
        if (_tableDwg.GetTable().Columns.Contains("PNT_NAM"))
        {
          _drawingRow["PNT_NAM"] = Form.dbstbPainting.Text;
        }
      }
      else if (e.PropertyName == nameof(Drawing_Row.DWG_CAT))
      {
        BindIntToStatus();
      }
      else if (e.PropertyName == nameof(Drawing_Row.EXC_CLS_ID))
      {
        SetupEXc();
      }
      else if (e.PropertyName == nameof(Drawing_Row.DWG_DEG_PREP))
      {
        SetupPreparaionDegree();
      }
      else if (e.PropertyName == nameof(Drawing_Row.DWG_MAJO))
      {
        SetupCoefMajo();
      }
      else if (e.PropertyName == nameof(Drawing_Row.FAM_ID))
      {
        SetupFunctionalFamily();
      }
      else if (e.PropertyName == Drawing_Table.rowPRJ_CAT_ID)
      {
        if (_tableDwg.GetTable().Columns.Contains("PRJ_CAT_NAM"))
        {
          _drawingRow["PRJ_CAT_NAM"] = Form.dbstbProjectCategory.Text;
        }
      }

      // on détecte si on modifie une information ayant le statut de document d'après un modèle
      // détection de l'état PPR (1 si l'objet est conçu à partir d'un modèle
      if (Drawing_Row.TemplatedDrawingProperties.Contains(e.PropertyName))
        _templatedDrawingChanged = _drawingRow.IsTemplateDrawing();

    }

    /// <summary>
    /// Stores the translated text of the selected status in the row's STA_NAM column, if that
    /// column exists.
    /// </summary>
    private void BindIntToStatus()
    {
      if (_tableDwg.GetTable().Columns.Contains(Drawing_Table.rowSTA_NAM))
      {
        ValvoNia.Base.Collections.DrawingStatusType status = this.Form.cbDWG_CAT.SelectedItem as ValvoNia.Base.Collections.DrawingStatusType;
        if (status != null)
        {
          _drawingRow[Drawing_Table.rowSTA_NAM] = status.TradText;
        }
      }
    }

    /// <summary>
    /// Active la saisie du projet et la création selon le projet sélectionné
    /// </summary>
    private void DefineAddEnabled()
    {
      if (_idProject != -1)
      {
        this.Form.ecCle0.Enabled = false;
        this.Form.ecCle0.ReadOnly = true;
      }
      else
      {
        this.Form.ecCle0.Enabled = true;
        this.Form.ecCle0.ReadOnly = false;
      }

      if (_idProject != -1)
      {
        DisableBtnNew = false;
        this.Form.ecCle1.AutoCreation = true;
      }
      else
      {
        DisableBtnNew = true;
        this.Form.ecCle1.AutoCreation = false;
      }
    }

    private void cbChart_SelectedIndexChanged(object sender, EventArgs e)
    {
      SummarizeProfiles();
    }

    private void ecCle0_Enter(object sender, EventArgs e)
    {
      // Query is rebuilt on each enter, listing the current company's projects.
      this.Form.ecCle0.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);
    }

    private void ecCle1_Enter(object sender, EventArgs e)
    {
      // Drawings offered are those of the project typed in ecCle0; ValeurCle must convert to an
      // integer.
      this.Form.ecCle1.Requete = Drawing_Factory.sRequeteDrawingForProject(Convert.ToInt32(this.Form.ecCle0.ValeurCle), false);
    }

    /// <summary>
    /// Chargement des pièces jointes du dessin
    /// </summary>
    private void LoadAttachments()
    {
      // The table is rebuilt when none is loaded or when it belongs to another drawing. The old
      // one is unsubscribed and removed from SpDatabase first.
      if (_tblDocLink == null ||
          _tblDocLink == null || _tblDocLink.ColKey1.ToInt32(0) != _drawingRow.DWG_ID.ToInt32(0))
      {
        if (_tblDocLink != null)
        {
          _tblDocLink.ListChanged -= _tblDocLink_ListChanged;
          SpDatabase.Remove(_tblDocLink);//Si l'ID sélectionné n'est pas le bon on efface les documents ajoutés pour le proj courant
        }

        // During creation the new row and a usage entry are passed to link new documents; an
        // existing drawing is queried by id alone.
        _tblDocLink = NormeLin.Base.DocLink.DocLink_Factory.GetForEntity(bEnCreation ? _drawingRow : null,
                                                              bEnCreation ? new Dictionary<string, string>() { { DocLink_Table.colUSE_ENT, DrawingColumns.Eng_Drawing_Project } } : null,
                                                              NormeLin.Base.Document.Document_Table.tableDoc_Base,
                                                              _drawingRow.DWG_ID.ToInt32(0));

        SpDatabase.Add(_tblDocLink);
        base.Form.dlAttachments.SpDatabase = this.SpDatabase;
        Form.dlAttachments.DocLinkTable = _tblDocLink;

        _tblDocLink.ListChanged += _tblDocLink_ListChanged;
      }
    }

    /// <summary>
    /// DWG_DOC_FLG becomes 1 when any link is added and 0 when the last one is deleted; it is
    /// rewritten only when the value changes.
    /// </summary>
    private void _tblDocLink_ListChanged(object sender, ListChangedEventArgs e)
    {
      switch (e.ListChangedType)
      {
        case ListChangedType.ItemDeleted:
          if (_tblDocLink.Count == 0)
          {
            if (_drawingRow.DWG_DOC_FLG.ToInt32(0) != 0)
              _drawingRow.DWG_DOC_FLG = 0;
          }
          break;

        case ListChangedType.ItemAdded:
          if (_drawingRow.DWG_DOC_FLG.ToInt32(0) != 1)
            _drawingRow.DWG_DOC_FLG = 1;
          break;
      }
    }

    /// <summary>
    /// Clears the coefficient to DBNull directly and cancels the button's own clearing.
    /// </summary>
    private void iiCoefMajo_ButtonClearClick(object sender, System.ComponentModel.CancelEventArgs e)
    {
      _drawingRow.DWG_MAJO = DBNull.Value;
      e.Cancel = true;
    }

    #region Sommaire

    /// <summary>
    /// Synthèse des profils
    /// </summary>
    public void LoadSummaryTree()
    {
      this.Form.nodeProfileCat.Nodes.Clear();
      this.Form.nodeProfile.Nodes.Clear();

      // Result is kept in tblSummaryView for SummarizeProfiles.
      tblSummaryView = SummaryView_Factory.GetForDrawingByProfileCategory((int)_drawingRow.DWG_ID, fromArchive);

      if (tblSummaryView != null && tblSummaryView.Count > 0)
      {
        foreach (SummaryView_Row sum in tblSummaryView)
        {
          Node node = GetProfileCatNode(sum);
          this.Form.nodeProfileCat.Nodes.Add(node);
        }
      }

      SummaryView_Table tblProfiles = SummaryView_Factory.GetForDrawing((int)_drawingRow.DWG_ID, fromArchive);

      if (tblProfiles != null && tblProfiles.Count > 0)
      {
        foreach (SummaryView_Row sum in tblProfiles)
        {
          Node node = GetProfileNode(sum);
          this.Form.nodeProfile.Nodes.Add(node);
        }
      }

      // Selecting the quantity item raises SelectedIndexChanged, which draws the profile pie
      // chart. When it is already selected, the pie is drawn directly.
      if (this.Form.cbChart.SelectedItem == this.Form.cbiQty)
        SummarizeProfiles();
      else
        this.Form.cbChart.SelectedItem = this.Form.cbiQty;
      this.Form.barChartProfil.Refresh();
    }

    private void SummarizeProfiles()
    {
      ChartMeasure type;
      double qty = 0;

      this._PieChartProfilePrd.Title = string.Format("{0} {1}", ValvoNia.Base.Traduction.TradWord("Profile production"), this.Form.cbChart.SelectedItem.ToString());

      List<PiePoint> values = new List<PiePoint>();

      if (tblSummaryView != null && tblSummaryView.Count > 0)
      {
        foreach (SummaryView_Row sum in tblSummaryView)
        {
          if (this.Form.cbChart.SelectedItem == this.Form.cbiQty)
          {
            type = ChartMeasure.Quantity;
            qty = (double)sum.CUM_PCE_QTY.ToDouble(0);
          }
          else
          {
            type = ChartMeasure.WeightKilo;
            qty = (double)sum.CUM_PCE_PDS.ToDouble(0);
          }

          values.Add(new PiePoint((sum.PRF_CAT).ToString(), qty, null) { Formatter = ChartControl.GetFormatter(type) });

        }
      }

      _PieChartProfilePrd.SetPoints(values);
    }

    /// <summary>
    /// Category nodes show PRF_CAT and profile nodes show PRF_NAM; FillNode adds the same cells and
    /// icon to both.
    /// </summary>
    public Node GetProfileCatNode(SummaryView_Row summaryViewRow)
    {
      Node node = new Node();
      node.Text = summaryViewRow.PRF_CAT.ToString();

      FillNode(node, summaryViewRow);

      return node;
    }

    public Node GetProfileNode(SummaryView_Row summaryViewRow)
    {
      Node node = new Node();
      node.Text = summaryViewRow.PRF_NAM.ToString();
      FillNode(node, summaryViewRow);
      return node;
    }

    /// <summary>
    /// Groups the profile in browse mode and drawing mode.
    /// </summary>
    /// <param name="node">The node.</param>
    /// <param name="summaryViewRow">The summary view row.</param>
    public void FillNode(Node node, SummaryView_Row summaryViewRow)
    {
      Image img;
      Cell cellLength;
      Cell cellWeight;
      Cell cellQty;

      // Measurement type is switched before each formatted value, so length and weight get their
      // own unit labels. The cells are added as length, quantity, weight.
      _unitConverter.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;

      cellLength = new Cell(string.Format("{0} {1}", _unitConverter.SetVal((double)summaryViewRow.CUM_PCE_LEN.ToDouble(0)), _unitConverter.sLibUnit()), this.Form.elementStyleFar);
      cellQty = new Cell(summaryViewRow.CUM_PCE_QTY.ToDouble(0).ToString(), this.Form.elementStyleFar);

      _unitConverter.SP_Type = ValvoNia.Base.Enums.MeasurementType.Weight;
      cellWeight = new Cell(String.Format("{0} {1}", _unitConverter.SetVal((double)summaryViewRow.CUM_PCE_PDS.ToDouble(0)), _unitConverter.sLibUnit()), this.Form.elementStyleFar);

      node.Cells.Add(cellLength);
      node.Cells.Add(cellQty);
      node.Cells.Add(cellWeight);

      // PRF_CAT is converted to a char and cast to Profile_Category to pick the icon.
      img = GetImage((ValvoNia.Base.Enums.Profile_Category)Convert.ToChar(summaryViewRow.PRF_CAT));
      if (img != null)
      {
        node.Image = img;
      }
    }

    /// <summary>
    /// Loads the category collection on first call and scales the 24x20 icon to 16x16. Any error is
    /// rethrown wrapped with an init message.
    /// </summary>
    private Image GetImage(ValvoNia.Base.Enums.Profile_Category category)
    {
      try
      {
        if (_profileCategories == null)
          _profileCategories = ProfileTypeCollection.GetAll();

        return new System.Drawing.Bitmap(_profileCategories[category].Icon24x20.ToBitmap(), new Size(16, 16));
      }
      catch (Exception ex)
      {
        throw new Exception("Init: Can't load images.", ex);
      }
    }

    #endregion Sommaire

    #region Piece directement liée au dessin

    /// <summary>
    /// Synthèse des longueurs
    /// </summary>
    public void LoadSummaryLengths()
    {
      this.Form.tvSyntheseLongueur.Nodes.Clear();

      DataTable tblSummaryView = SummaryView_Factory.GetPartQuantitiesByLengthRange((int)_drawingRow.DWG_ID, this._unitConverter.SP_Unite, fromArchive, Core.Base.Enums.Level.Drawing);
      List<PiePoint> values = new List<PiePoint>();

      _PieChartLength.Title = ValvoNia.Base.Traduction.TradWord("Part length range");

      if (tblSummaryView != null && tblSummaryView.Rows.Count > 0)
      {
        foreach (DataRow sum in tblSummaryView.Rows)
        {
          int pointValue = sum["LGE_VAL"].ToInt32(0);
          string pointText = string.Format("{0} - {1} {2}", (pointValue - 1), pointValue, (this._unitConverter.SP_Unite == Core.Base.Enums.Unite.Metric) ? "cm" : "in");
          long qty = sum["SUM_QTY"].ToInt64(0);
          double weightValue = ValvoNia.Base.Tools.Math.Round(sum["SUM_LENGTH"].ToDouble(0), 2, false);
          values.Add(new PiePoint(pointText, qty, null));

          Node nodeLength = new Node();
          nodeLength.Text = pointText;
          nodeLength.Cells.Add(new Cell(qty.ToString(), this.Form.elementStyleFar));
          nodeLength.Cells.Add(new Cell(weightValue.ToString() + " m", this.Form.elementStyleFar));

          this.Form.tvSyntheseLongueur.Nodes.Add(nodeLength);
        }
      }

      _PieChartLength.SetPoints(values);
    }

    /// <summary>
    /// Synthèse des poids
    /// </summary>
    public void LoadSummaryWeight()
    {
      this.Form.tvSyntheseWeight.Nodes.Clear();

      DataTable tblSummaryView = SummaryView_Factory.GetPartQuantitiesByWeightRange((int)_drawingRow.DWG_ID, this._unitConverter.SP_Unite, fromArchive, Core.Base.Enums.Level.Drawing);
      List<PiePoint> values = new List<PiePoint>();

      _PieChartWeightPdr.Title = ValvoNia.Base.Traduction.TradWord("Part weight range");

      if (tblSummaryView != null && tblSummaryView.Rows.Count > 0)
      {
        foreach (DataRow sum in tblSummaryView.Rows)
        {
          int pointValue = sum["PDS_VAL"].ToInt32(0);
          string pointText = string.Format("{0} - {1} {2}", (5 * (pointValue - 1)), (5 * pointValue), "kg");
          if (this._unitConverter.SP_Unite != Core.Base.Enums.Unite.Metric)
          {
            pointText = string.Format("{0} - {1} {2}", (10 * (pointValue - 1)), (10 * pointValue), "lb");
          }
          long qty = sum["SUM_QTY"].ToInt64(0);
          double weightValue = System.Math.Round(sum["SUM_WEIGHT"].ToDouble(0), 2);
          values.Add(new PiePoint(pointText, qty, null));

          Node nodeWeight = new Node();
          nodeWeight.Text = pointText;
          nodeWeight.Cells.Add(new Cell(qty.ToString(), this.Form.elementStyleFar));
          nodeWeight.Cells.Add(new Cell(weightValue.ToString() + " kg", this.Form.elementStyleFar));

          this.Form.tvSyntheseWeight.Nodes.Add(nodeWeight);
        }
      }

      _PieChartWeightPdr.SetPoints(values);
    }

    #endregion

    #region Prépartion Degree /ExcCls

    /// <summary>
    /// Affichage de l'état du degré de préparation
    /// Gras si existe
    /// Italique si existe pas
    /// </summary>
    private void SetupPreparaionDegree()
    {
      this.Form.dbstbPrepDegree.Font = new System.Drawing.Font(this.Form.dbstbPrepDegree.Font,
                  this._drawingRow.IsAssignedPreparationDegree() ? FontStyle.Bold : FontStyle.Italic);
    }

    /// <summary>
    /// Affichage de l'état de la classe exécution
    /// Gras si existe
    /// Italique si existe pas
    /// </summary>
    private void SetupEXc()
    {
      this.Form.dbstbExcCls.Font = new System.Drawing.Font(this.Form.dbstbExcCls.Font,
                                                           this._drawingRow.IsAssignedExecutionClassId() ? FontStyle.Bold : FontStyle.Italic);
    }

    /// <summary>
    /// Affichage de l'état du coefficient de majoration
    /// Gras si existe
    /// Italique si existe pas
    /// </summary>
    private void SetupCoefMajo()
    {
      this.Form.iiCoefMajo.Font = new System.Drawing.Font(this.Form.iiCoefMajo.Font,
                                                          this._drawingRow.IsAssignedDrawingMajoCoef() ? FontStyle.Bold : FontStyle.Italic);
    }

    /// <summary>
    /// Affichage de l'état de la famille fonctionnelle
    /// Gras si existe
    /// Italique si existe pas
    /// </summary>
    private void SetupFunctionalFamily()
    {
      this.Form.dbstbFunctionalFamily.Font = new System.Drawing.Font(this.Form.dbstbFunctionalFamily.Font,
                                                                     this._drawingRow.IsAssignedDrawingFunctionalFamily() ? FontStyle.Bold : FontStyle.Italic);
    }

    #endregion

    #region Provisoire

    /// <summary>
    /// A new row gets the drawing id, a date one day after the latest existing date, and the weight
    /// not yet allotted, floored at zero. For example, DWG_PDS 1000 with rows 300 and 500 gives
    /// 200; rows summing to 1200 give 0. The first row has no date set and gets the full weight.
    /// </summary>
    private void tableProvWeight_AddingNew(object sender, AddingNewEventArgs e)
    {
      DrawingProvisionalWeight_Row newRow = new DrawingProvisionalWeight_Row(_tableProvWeight.GetTable());

      double leftWeight = _drawingRow.DWG_PDS.ToDouble(0);

      e.NewObject = newRow;
      newRow.DWG_ID = _drawingRow.DWG_ID;

      if (_tableProvWeight.Count > 0)
      {
        newRow.DPR_DAT = _tableProvWeight.Max(r => r.DPR_DAT.ToDateTime(true)).AddDays(1);
        leftWeight = leftWeight - _tableProvWeight.Sum(w => w.DPR_PDS.ToDouble(0));
      }
      if (leftWeight < 0)
        leftWeight = 0;

      newRow.DPR_PDS = leftWeight;

      _tableProvWeight.NewRow(newRow, false);
    }

    #endregion
    /// <summary>
    /// LOG_ENG values are trimmed and FBT_ID_TRANSLATED values are shown as strings; other columns
    /// keep their default formatting.
    /// </summary>
    private void dgvStatus_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      string nam = this.Form.dgvStatus.Columns[e.ColumnIndex].DataPropertyName;
      if (_tableDwgSta != null)
      {
        if (nam == Drawing_Table.rowLOG_ENG)
        {
          e.Value = _tableDwgSta[e.RowIndex].DataRow[nam].ToString().Trim();
        }
        else if (nam == Drawing_Table.rowFBT_ID_TRANSLATED)
        {
          e.Value = _tableDwgSta[e.RowIndex].DataRow[nam].ToString();
        }
      }
    }

    /// <summary>
    /// Builds the feedback grid columns: external code, a read-only feedback type search column,
    /// and the forecast duration column.
    /// </summary>
    private void SetupDwgFBk()
    {
      DbSearchTextBoxColumn txtParent = null;

      DataGridViewColumn txtExtCode = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(Feedback_Type_Table.FBT_EXT_COD, Feedback_Type_Table.tableFeedback_Type, true, false, false);
      Form.dgvFbkDrawing.Columns.Add(txtExtCode);

      //Column for the type of Feedback
      txtParent = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(nameof(Drawing_Fbk_Typ_Row.FDB_TYP_ID), Drawing_Fbk_Typ_Table.tableDrawing_Fbk_Typ, Drawing_Fbk_Typ_Table.rowFBT_ID_TRANSLATED, _feedbackTypes);
      txtParent.HeaderText = Traduction.TradWord(Drawing_Table.rowDLFBK_TYPE);
      txtParent.ReadOnly = true;
      txtParent.DataPropertyName = nameof(Drawing_Fbk_Typ_Row.FDB_TYP_ID);
      Form.dgvFbkDrawing.Columns.Add(txtParent);

      Jalvavel.Forms.Plm.ProjectScheduling.Helper.AddColumnDuration(this.Form.dgvFbkDrawing, Jalvavel.Forms.Plm.ProjectScheduling.Helper.SetColumnForecastTitle(), "RFBK_DURX_FORCAST", "USE_FORECAST_X_DURATION", false, false, false);
    }

    /// <summary>
    /// Toggles the wait pictures beside every total; the sub-assembly ones only with pre-assembly
    /// on.
    /// </summary>
    private void ShowWaitPictures(bool visible)
    {
      Form.pbWeightGross.Visible = visible;
      Form.pbWeightPrd.Visible = visible;
      Form.pbNetWeight.Visible = visible;
      Form.pbArea.Visible = visible;
      Form.pbWeightCad.Visible = visible;
      Form.pbNbPart.Visible = visible;
      Form.pbNbAssembly.Visible = visible;
      Form.pbNbDistinctPart.Visible = visible;
      Form.pbNbDistinctAssembly.Visible = visible;

      if (ValvoNia.Base.Param.bPreAssemblage)
      {
        Form.pbNbSubAssembly.Visible = visible;
        Form.pbDistinctNbSubAssembly.Visible = visible;
      }
    }

    private void DisableAuthorizationLbl(Cursor cursor)
    {
      Form.gpPoidsSurface.Cursor = cursor;
    }

    /// <summary>
    /// A null argument clears every total: the weights and area go to zero and the counts to empty
    /// text.
    /// </summary>
    private void LoadDrawingInformation(DrawingInfos drawingInfos)
    {
      if (drawingInfos != null)
      {
        Form.tbmWeightGross.SP_Val = drawingInfos.WeightGross;
        Form.tbmWeightPrd.SP_Val = drawingInfos.WeightPrd;
        Form.tbNbSubAssembly.Text = drawingInfos.NbSubAssembly.ToString();
        Form.tbNbPart.Text = drawingInfos.NbPart.ToString();
        Form.tbmNetWeight.SP_Val = drawingInfos.Weight;
        Form.tbmWeightCad.SP_Val = drawingInfos.WeightCad;
        Form.tbNbDistinctSubAssembly.Text = drawingInfos.NbDistinctSubAssembly.ToString();
        Form.tbNbDistinctPart.Text = drawingInfos.NbDistinctPart.ToString();
        Form.tbmArea.SP_Val = drawingInfos.Area;
        Form.tbNbAssembly.Text = drawingInfos.NbAssembly.ToString();
        Form.tbNbDistinctAssembly.Text = drawingInfos.NbDistinctAssembly.ToString();
      }
      else
      {
        Form.tbmWeightGross.SP_Val = 0d;
        Form.tbmWeightPrd.SP_Val = 0d;
        Form.tbmNetWeight.SP_Val = 0d;
        Form.tbmArea.SP_Val = 0d;
        Form.tbNbPart.Text = string.Empty;
        Form.tbNbAssembly.Text = string.Empty;
        Form.tbNbSubAssembly.Text = string.Empty;
        Form.tbNbDistinctPart.Text = string.Empty;
        Form.tbNbDistinctAssembly.Text = string.Empty;
        Form.tbNbDistinctSubAssembly.Text = string.Empty;
      }
    }

    #endregion Private methods & events

    #region Thread Methods & events

    private void tsGeneral_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
    {
      // A drawing whose id is -1 has no data to summarise, so its threads are not started. The
      // attachments tab loads whatever the id.
      if ((int)_drawingRow.DWG_ID != -1)
      {
        if (e.NewTab == Form.tiInformation)
        {
          if (_thrInformations == null)
          {
            _thrInformations = new Thread(new ThreadStart(LoadThreadInfosDrawing));
            _thrInformations.SetApartmentState(ApartmentState.MTA);
            _thrInformations.Priority = ThreadPriority.Lowest;
            _thrInformations.Start();
          }

        }
        if (e.NewTab == this.Form.tiSynthese)
        {
          if (_thrSynthese == null)
          {
            _thrSynthese = new Thread(new ThreadStart(LoadThreadSummaryTree));
            _thrSynthese.SetApartmentState(ApartmentState.MTA);
            _thrSynthese.Priority = ThreadPriority.Lowest;
            _thrSynthese.Start();
          }
        }
      }
      if (e.NewTab == Form.tiAttachments)
      {
        LoadAttachments();
      }
    }

    private void tsSynthese_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
    {
      if ((int)_drawingRow.DWG_ID != -1)
      {
        if (e.NewTab == Form.tiSyntheseLongueur)
        {
          if (_thrSyntheseLongueur == null)
          {
            _thrSyntheseLongueur = new Thread(new ThreadStart(LoadThreadSummaryLengths));
            _thrSyntheseLongueur.SetApartmentState(ApartmentState.MTA);
            _thrSyntheseLongueur.Priority = ThreadPriority.Lowest;
            _thrSyntheseLongueur.Start();
          }
        }

        if (e.NewTab == base.Form.tiSyntheseWeight)
        {
          if (_thrSyntheseWeight == null)
          {
            _thrSyntheseWeight = new Thread(new ThreadStart(LoadThreadSummaryWeight));
            _thrSyntheseWeight.SetApartmentState(ApartmentState.MTA);
            _thrSyntheseWeight.Priority = ThreadPriority.Lowest;
            _thrSyntheseWeight.Start();
          }
        }
      }
    }

    /// <summary>
    /// Shows the wait pictures, fills the totals first with DrawingInfos.Empty and then with the
    /// queried values, then restores the cursor and hides the pictures. The query runs inside the
    /// delegate passed to InvokeMethod.
    /// </summary>
    private void LoadThreadInfosDrawing()
    {
      _multiThreading.InvokeMethod(new MethodInvoker(() => ShowWaitPictures(true)));
      _multiThreading.InvokeMethod(new MethodInvoker(() => DisableAuthorizationLbl(Cursors.WaitCursor)));

      _multiThreading.InvokeMethod(new MethodInvoker(() => LoadDrawingInformation(NormeLin.Plm.Drawing.DrawingInfos.Empty)));
      _multiThreading.InvokeMethod(new MethodInvoker(() => LoadDrawingInformation(NormeLin.Plm.Drawing.Drawing_Factory.GetInfosForDrawing(_drawingRow.DWG_ID.ToInt32(-1)))));

      _multiThreading.InvokeMethod(new MethodInvoker(() => DisableAuthorizationLbl(Cursors.Arrow)));
      _multiThreading.InvokeMethod(new MethodInvoker(() => ShowWaitPictures(false)));
    }

    /// <summary>
    /// Each summary thread passes its whole load method to InvokeMethod, so that form work goes
    /// through MultiThreading.
    /// </summary>
    private void LoadThreadSummaryTree()
    {
      _multiThreading.InvokeMethod(LoadSummaryTree);
    }

    private void LoadThreadSummaryLengths()
    {
      _multiThreading.InvokeMethod(LoadSummaryLengths);
    }

    private void LoadThreadSummaryWeight()
    {
      _multiThreading.InvokeMethod(LoadSummaryWeight);
    }

    #endregion Thread Methods & events
  }
}
