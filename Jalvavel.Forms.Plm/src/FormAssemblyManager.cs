/*
 * Drives the assembly edit form by binding one assembly view row to its controls and keeping
 * related tables registered with SpDatabase so they are saved or dropped together. New and Open
 * pick the row, either from a table the caller handed in through AssemblyViewTable or from one the
 * factory loads by project, drawing and key. AfterOpenAndNew then wires units, grids and events.
 * The base manager calls the overridden hooks (New/Open, AfterOpenAndNew, BeforeSave/AfterSave,
 * BeforeCancel/Cancel, BeforeClose) in its own order. The Selected* ids drive both the key-box
 * state and the lock key. Summary, attachment and blueprint tabs load lazily on first visit, and
 * FreeLocks releases locks, tables and background threads.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Chart;
using ElnoRa.Chart.Pie;
using ElnoRa.Data.Alridex.Blueprints;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.DocLink;
using NormeLin.Base.Document;
using NormeLin.Base.Project;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.AssemblyTool;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.Blueprint;
using NormeLin.Plm.BlueprintEvent;
using NormeLin.Plm.BlueprintRev;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.SummaryView;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.AssemblyAction.Actions;
using Jalvavel.Processes.Plm.Blueprints;
using Jalvavel.Processes.Plm.TemplatedEntities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;
using MethodInvoker = System.Windows.Forms.MethodInvoker;
using Traduction = ValvoNia.Base.Traduction;
using ChartControl = ElnoRa.Chart.ChartControl;

namespace Jalvavel.Forms.Plm
{
	/// <summary>
	/// Also serves as IAssemblyActionContext, so assembly actions such as the dimension update read
	/// the current row and user functions from this manager.
	/// </summary>
	public class FormAssemblyManager : FormStandardManager<FormAssembly>, IAssemblyActionContext
	{
		/// <summary>
		/// Row currently bound to the form. New or Open sets it and AfterCancelNew clears it. It is
		/// a different field from m_AssemblyViewRow, which holds the row a caller hands in.
		/// </summary>
		private AssemblyView_Row assemblyViewRow;

		/// <summary>
		/// Table that holds the bound row. It is the caller's table or one loaded by the factory,
		/// and FreeLocks and AfterCancelNew set it back to null.
		/// </summary>
		private AssemblyView_Table assemblyViewTable;

		private DpiManager m_DpiManager = DpiManager.GetDefault();

		/// <summary>
		/// Guards the one-time upward move of the customer weight controls in AfterOpenAndNew, so
		/// that opening further records does not shift them again.
		/// </summary>
		private bool m_CustomerWeightShifted;

		/// <summary>
		/// Selection ids use -1 for "none". Going through the properties runs ActivateTree, and all
		/// five ids are combined into the lock key in GetLocksOnSpecifiedPath.
		/// </summary>
		private int m_SelectedContract = -1;

		private int m_SelectedProject = -1;

		/// <summary>
		/// Project id used by the last factory-based Open. LoadBpEditor falls back to it when
		/// m_SelectedProject is -1.
		/// </summary>
		private int m_KeyProject = -1;

		private int m_SelectedDrawing = -1;

		private int m_SelectedAssembly = -1;

		private int m_SelectedPart = -1;

		/// <summary>
		/// True when Open created a row because the typed name was not found in the caller's table.
		/// BeforeCancel, Cancel, FreeLocks and AfterSave branch on it.
		/// </summary>
		private bool m_IsNewAssembly;

		/// <summary>
		/// Row supplied by the caller through the AssemblyViewRow property. Open compares it with
		/// the typed name, and BtnRefreshDimensions_Click reads its dimensions.
		/// </summary>
		private AssemblyView_Row m_AssemblyViewRow;

		/// <summary>
		/// Caller-supplied table. When it is non-null, New and Open reuse it instead of querying,
		/// and the view lock (LockVisu) is neither set nor deleted.
		/// </summary>
		private AssemblyView_Table m_AssemblyView;

		/// <summary>
		/// Passed to every summary factory query as the archive switch.
		/// </summary>
		private bool fromArchive;

		/// <summary>
		/// When false, Open takes no lock at all.
		/// </summary>
		private bool addLock = true;

		/// <summary>
		/// ASS_ID captured by BeforeCancel so that Cancel can find and rebind the row afterwards.
		/// It is -1 when there was no row.
		/// </summary>
		private int m_IdAssReloadAfterCancel = -1;

		/// <summary>
		/// Only created in TabStrip_SelectedTabChanged, around tsGeneral. All three background
		/// loaders hand their work to it.
		/// </summary>
		private MultiThreading m_MultiThreading;

		/// <summary>
		/// One thread per summary pane. A non-null value means the pane was already started for
		/// this record, and AfterOpenAndNew sets all three to null so the next record reloads them.
		/// </summary>
		private Thread m_Thread;

		private Thread m_ThreadTr;

		private Thread m_ThreadW;

		/// <summary>
		/// Profile type list, loaded on the first icon lookup and kept for later calls.
		/// </summary>
		private ProfileTypeCollection m_ListProfilTypes;

		/// <summary>
		/// Shared converter. FillNode switches its SP_Type between length and weight, so its type
		/// after any call depends on what ran last.
		/// </summary>
		private UnitConverter m_Converter;

		/// <summary>
		/// Tool tables are reloaded per assembly in AfterOpenAndNew. The blueprint tables below are
		/// loaded once, by the first LoadBpEditor call.
		/// </summary>
		private PartTool_Table m_PartToolTable;

		private AssemblyTool_Table m_AssemblyToolTable;

		private SummaryView_Table m_SummaryView;

		private DocLink_Table m_DocLinkTable;

		private Blueprint_Table m_BlueprintTable;

		private BlueprintRev_Table m_BlueprintRevTable;

		private BlueprintEvent_Table m_BlueprintEvtTable;

		/// <summary>
		/// Built once by LoadBpEditor and disposed in Dispose.
		/// </summary>
		private BlueprintManager m_BlueprintManager;

		/// <summary>
		/// GUID grid columns, rebuilt from scratch by every DimensionsTabVisibility call.
		/// </summary>
		private DataGridViewTextBoxColumn m_Internal;

		private DataGridViewTextBoxColumn m_External;

		/// <summary>
		/// Set when LoadBpEditor creates a default blueprint for an assembly without BPR_ID.
		/// BeforeCancel then leaves the blueprint tab, and Cancel and AfterSave reset it.
		/// </summary>
		private bool m_refreshBlueprintData;

		private PieChart m_ProfileTypesChart;

		private PieChart m_LengthsChart;

		private PieChart m_WeightsChart;

		/// <summary>
		/// Recomputed on each change to a templated property and exposed as
		/// TemplatedAssemblyChanged.
		/// </summary>
		private bool m_AssemblyHasChanged;

		private bool m_IsNewObj;

		/// <summary>
		/// Filled in BeforeSave when ASS_ASS_TPL_LEN was updated, and exposed as IsRenamed. It
		/// stays null otherwise.
		/// </summary>
		private ProjectEntity m_EntityWhichIsRenamed;

		/// <summary>
		/// Exposes the caller-supplied row, not the bound one. GetAssemblyViewRow returns the bound
		/// row.
		/// </summary>
		public AssemblyView_Row AssemblyViewRow
		{
			get
			{
				return this.m_AssemblyViewRow;
			}
			set
			{
				this.m_AssemblyViewRow = value;
			}
		}

		public AssemblyView_Table AssemblyViewTable
		{
			get
			{
				return this.m_AssemblyView;
			}
			set
			{
				this.m_AssemblyView = value;
			}
		}

		/// <summary>
		/// Each Selected* setter re-runs ActivateTree. Code that writes the backing field directly,
		/// as AfterSave does, leaves the controls unchanged.
		/// </summary>
		public int SelectedContract
		{
			get
			{
				return this.m_SelectedContract;
			}
			set
			{
				this.m_SelectedContract = value;
				this.ActivateTree();
			}
		}

		public int SelectedProject
		{
			get
			{
				return this.m_SelectedProject;
			}
			set
			{
				this.m_SelectedProject = value;
				this.ActivateTree();
			}
		}

		public int SelectedDrawing
		{
			get
			{
				return this.m_SelectedDrawing;
			}
			set
			{
				this.m_SelectedDrawing = value;
				this.ActivateTree();
			}
		}

		public int SelectedAssembly
		{
			get
			{
				return this.m_SelectedAssembly;
			}
			set
			{
				this.m_SelectedAssembly = value;
				this.ActivateTree();
			}
		}

		public int SelectedPart
		{
			get
			{
				return this.m_SelectedPart;
			}
			set
			{
				this.m_SelectedPart = value;
				this.ActivateTree();
			}
		}

		public bool AddLock
		{
			get
			{
				return this.addLock;
			}
			set
			{
				this.addLock = value;
			}
		}

		public bool FromArchive
		{
			get
			{
				return this.fromArchive;
			}
			set
			{
				this.fromArchive = value;
			}
		}

		/// <summary>
		/// Only meaningful after a templated property changed, because EventArgsPropertyChanged is
		/// the only place that sets it.
		/// </summary>
		public bool TemplatedAssemblyChanged
		{
			get
			{
				return this.m_AssemblyHasChanged;
			}
		}

		public bool IsNew
		{
			get
			{
				return this.m_IsNewObj;
			}
		}

		public ProjectEntity IsRenamed
		{
			get
			{
				return this.m_EntityWhichIsRenamed;
			}
		}

		public FormAssemblyManager()
		{
			// The three chart controls stay usable even when the form goes read-only.
			this.SetReadOnlyControlsException(new Control[]
			{
				base.Form.barChart,
				base.Form.barChartLengths,
				base.Form.barChartWeight
			});
			this.ChampObligatoire(new Control[]
			{
				base.Form.tbAssembly
			});
			// Starts with the project key editable and New disabled. ActivateTree changes both
			// once selections are set.
			base.Form.ecCle0.Enabled = true;
			base.Form.ecCle0.ReadOnly = false;
			base.DisableBtnNew = true;
			base.Form.ecCle1.AutoCreation = false;
			// Lengths are shown in the application unit with two decimals. AfterOpenAndNew may
			// switch the unit to the table's default.
			this.m_Converter = new UnitConverter();
			this.m_Converter.SP_Unite = Param.Unite;
			this.m_Converter.SP_Nb_Decimale = 2;
			this.m_Converter.SP_Type = MeasurementType.Length;
			base.Form.dgvPartTool.Columns["PAR_NAM"].Visible = false;
			base.Form.dgvPartTool.Columns["ASS_NAM"].Visible = false;
			base.Form.dgvAssemblyTool.Columns["ASS_ID_PAR"].Visible = false;
			base.Form.dgvPartTool.ReadOnly = true;
			// Same 31-character cap that New applies when it truncates the requested name.
			base.Form.ecCle1.MaxLength = 31;
			base.Form.lblExcCls.Visible = Param.GestionNormeEN1090;
			base.Form.dbstbExcCls.Visible = Param.GestionNormeEN1090;
			base.Form.lblPrepDegree.Visible = Param.PreparationDegreeManagement;
			base.Form.dbstbPrepDegree.Visible = Param.PreparationDegreeManagement;
			// Compacts the layout by moving the visible rows up into the slots of the hidden ones.
			// With both options off, category and finished move into the execution-class and
			// preparation-degree slots. With only EN1090 off, finished takes category's slot,
			// category takes preparation degree's slot, and preparation degree moves into the
			// execution-class slot. With only preparation degree off, finished and category each
			// move up one slot.
			if (!Param.GestionNormeEN1090 && !Param.PreparationDegreeManagement)
			{
				base.Form.lblAssCat.Top = base.Form.lblExcCls.Top;
				base.Form.dbstbAssCat.Top = base.Form.dbstbExcCls.Top;
				base.Form.lblAssFin.Top = base.Form.lblPrepDegree.Top;
				base.Form.chbFinishedPiece.Top = base.Form.dbstbPrepDegree.Top;
			}
			else
			{
				if (!Param.GestionNormeEN1090)
				{
					base.Form.lblAssFin.Top = base.Form.lblAssCat.Top;
					base.Form.chbFinishedPiece.Top = base.Form.dbstbAssCat.Top;
					base.Form.lblAssCat.Top = base.Form.lblPrepDegree.Top;
					base.Form.dbstbAssCat.Top = base.Form.dbstbPrepDegree.Top;
					base.Form.lblPrepDegree.Top = base.Form.lblExcCls.Top;
					base.Form.dbstbPrepDegree.Top = base.Form.dbstbExcCls.Top;
				}
				else if (!Param.PreparationDegreeManagement)
				{
					base.Form.lblAssFin.Top = base.Form.lblAssCat.Top;
					base.Form.chbFinishedPiece.Top = base.Form.dbstbAssCat.Top;
					base.Form.lblAssCat.Top = base.Form.lblPrepDegree.Top;
					base.Form.dbstbAssCat.Top = base.Form.dbstbPrepDegree.Top;
				}
			}
			// The preparation-degree box only gets its query when that option is on.
			if (Param.PreparationDegreeManagement)
			{
				base.Form.dbstbPrepDegree.Requete = NormeLin.Base.EnumTable.Enum_Factory.GetPrepDegreeEnumQuery(true);
				base.Form.dbstbPrepDegree.ModeRequete = true;
				base.Form.dbstbPrepDegree.GetValRequete = true;
			}
			base.Form.tbmLength.SP_Unite = Param.Unite;
			base.Form.tbmWidth.SP_Unite = Param.Unite;
			base.Form.tbmDepth.SP_Unite = Param.Unite;
            // The profile summary tab is preselected, so opening tsSynthese first shows the
            // profile pie.
            this.form.tsSynthese.SelectedTab = this.form.tiSyntheseProfil;
			// Each pie chart is created once here and attached to its control, and later loads
			// only replace its points.
			this.m_ProfileTypesChart = new PieChart(null);
			base.Form.profileTypesChartControl.SetChart(this.m_ProfileTypesChart, false);
			this.m_LengthsChart = new PieChart(null);
			base.Form.lengthsChartControl.SetChart(this.m_LengthsChart, false);
			this.m_WeightsChart = new PieChart(null);
			base.Form.weightsChartControl.SetChart(this.m_WeightsChart, false);
			base.Form.lblProductWeight.Visible = (base.Form.tbmProductWeight.Visible = Param.GestionProduit);
		}

		protected override void BeforeCancel()
		{
			this.m_IdAssReloadAfterCancel = -1;
			if (this.assemblyViewRow != null)
			{
				// Captured before the base cancel runs so that Cancel can find the same assembly
				// again. The 0 fallback used elsewhere is not used here: -1 marks "no row".
				this.m_IdAssReloadAfterCancel = this.assemblyViewRow.ASS_ID.ToInt32(-1);
			}
			// A new assembly is dropped here. FreeLocks(false) removes the row without calling
			// Action_Cancel.
			if (this.m_IsNewAssembly)
			{
				this.FreeLocks(false);
			}
			// When a default blueprint was generated in this session, the blueprint tab is left so
			// that it is not shown after the cancel.
			if (Param.BlueprintManagement && this.m_refreshBlueprintData && base.Form.tsGeneral.SelectedTab == base.Form.tiBlueprints)
			{
				base.Form.tsGeneral.SelectedTab = base.Form.tiGeneral;
			}
			base.BeforeCancel();
		}

		protected override void Cancel()
		{
			if (this.m_IsNewAssembly)
			{
				// A new assembly has nothing to reload, so the form is reset instead.
				base.InitForm();
			}
			else if (this.assemblyViewRow != null && this.m_IdAssReloadAfterCancel != -1)
			{
				// Re-finds the row by the id saved in BeforeCancel and rebinds it, so the form
				// shows the row instance now held by the table.
				this.assemblyViewRow = this.assemblyViewTable.Find(this.m_IdAssReloadAfterCancel);
				base.Form.bsAssemblyViewRow.DataSource = this.assemblyViewRow;
			}
			this.DimensionsTabVisibility();
			// Drops the attachment table so that LoadDocuments builds a fresh one when the
			// attachments tab is shown.
			if (this.m_DocLinkTable != null)
			{
				this.m_DocLinkTable.ListChanged -= this.HandleDocLinkListChanged;
				SpDatabase.Remove(this.m_DocLinkTable);
				this.m_DocLinkTable = null;
			}
			if (base.Form.tsGeneral.SelectedTab == base.Form.tiAttachments)
			{
				this.LoadDocuments();
			}
			if (Param.BlueprintManagement)
			{
				this.m_refreshBlueprintData = false;
				// The editor goes back to Browse mode for the current ASS_ID, which is 0 when the
				// id cannot be read.
				if (this.m_BlueprintManager != null)
				{
					if (base.Form.tsGeneral.SelectedTab == base.Form.tiBlueprints)
					{
						this.LoadBpEditor();
					}
					else
					{
						base.Form.blueprintEditor.Init(this.m_BlueprintManager, BlueprintEditor.OperationMode.Browse, this.assemblyViewRow.ASS_ID.ToInt32(0));
					}
				}
			}
		}

		protected override void AfterSave()
		{
			// After the save ASS_ID holds the stored id. Writing the field directly skips
			// ActivateTree.
			this.m_SelectedAssembly = Convert.ToInt32(this.assemblyViewRow.ASS_ID);
			// An existing assembly that was saved without holding a lock gets one now.
			if (base.m_Lock == null && !this.m_IsNewAssembly)
			{
				this.GetLocksOnSpecifiedPath();
			}
			this.m_IsNewAssembly = false;
			if (Param.BlueprintManagement)
			{
				this.m_refreshBlueprintData = false;
				if (this.m_BlueprintManager != null)
				{
					base.Form.blueprintEditor.Init(this.m_BlueprintManager, BlueprintEditor.OperationMode.Browse, this.assemblyViewRow.ASS_ID.ToInt32(0));
				}
			}
		}

		protected override void New(string key1, string nom)
		{
			// Does nothing unless both a project and a drawing are selected. The base manager then
			// works with whatever row was already bound.
			if (this.m_SelectedProject != -1 && this.m_SelectedDrawing != -1)
			{
				if (this.m_AssemblyView == null)
				{
					// No caller table, so the factory loads one for the selection with key -1.
					this.assemblyViewTable = AssemblyView_Factory.GetAssemblyView(SpDatabase, this.m_SelectedProject, this.m_SelectedDrawing, -1, false, false);
				}
				else
				{
					this.assemblyViewTable = this.m_AssemblyView;
					this.assemblyViewTable.AddToDatabase(SpDatabase);
				}
				this.m_IsNewObj = true;
				// Truncates to 31 characters, the limit also set on ecCle1.
				nom = StringFunctions.SP_Substring(nom, 0, 31);
				this.assemblyViewRow = this.assemblyViewTable.NewRow(nom);
			}
		}

		protected override void Open(string key1, string key2)
		{
			this.m_IsNewAssembly = false;
			if (this.m_AssemblyView != null)
			{
				this.assemblyViewTable = this.m_AssemblyView;
				// A GUID part row is replaced by its parent assembly, and the key box shows the
				// parent's name.
				if (this.AssemblyViewRow != null && this.AssemblyViewRow.RowIsGUID_Part)
				{
					this.assemblyViewRow = this.AssemblyViewRow.AssemblyViewRowPere;
					base.Form.ecCle1.Text = this.AssemblyViewRow.AssemblyViewRowPere.ASS_NAM.ToString().Trim();
				}
				else if (!this.assemblyViewTable.NamExist(base.Form.ecCle1.Text))
				{
					this.m_IsNewAssembly = true;
                    this.assemblyViewRow = this.assemblyViewTable.NewRow(base.Form.ecCle1.Text.Trim());
				}
				else if (this.AssemblyViewRow != null && this.AssemblyViewRow.ASS_NAM.ToString().Trim() == base.Form.ecCle1.Text.Trim())
				{
					this.assemblyViewRow = this.AssemblyViewRow;
				}
				else
				{
					this.assemblyViewRow = this.assemblyViewTable.Find(base.Form.ecCle1.Text.Trim());
				}
				this.assemblyViewRow.IsOutOfDate(true);
				// Registers the caller's table with SpDatabase, so its changes are saved with the
				// form.
				this.assemblyViewTable.AddToDatabase(SpDatabase);
			}
			else
			{
				// Factory path: the project comes from the selection, or from key1 when none is
				// selected. key2 is parsed as the assembly key, and Convert.ToInt32 throws on text
				// that is not numeric.
				int num = this.m_SelectedProject;
				if (num == -1)
				{
					num = Convert.ToInt32(key1);
				}
				this.m_KeyProject = num;
				this.assemblyViewTable = AssemblyView_Factory.GetAssemblyView(SpDatabase, num, this.m_SelectedDrawing, Convert.ToInt32(key2), false, false);
				this.assemblyViewRow = this.assemblyViewTable.GetFirst();
			}
			// A row with a parent is swapped for that parent, one level up, and the key box
			// follows it.
			if (this.assemblyViewRow.AssemblyViewRowPere != null)
			{
				this.assemblyViewRow = this.assemblyViewRow.AssemblyViewRowPere;
				base.Form.ecCle1.Text = this.assemblyViewRow.ASS_NAM.ToString().Trim();
			}
			double netWeight = 0.0;
			double surface = 0.0;
			double productWeight = 0.0;
			double grossWeight = 0.0;
			double cadWeight = 0.0;
			int num2 = 0;
			int num3 = 0;
			// A single factory call returns the weights, the surface and both part counts through
			// out parameters, and these are shown as read-only totals.
			Assembly_Factory.GetPoidsSurfaceInAss((int)this.assemblyViewRow.ASS_ID, out netWeight, out surface, out grossWeight, out cadWeight, out productWeight, out num2, out num3);
			base.Form.tbmNetWeight.SP_Val = netWeight;
			base.Form.tbmProductWeight.SP_Val = productWeight;
			base.Form.tbmSurface.SP_Val = surface;
			base.Form.tbmPoidsBrutPiece.SP_Val = grossWeight;
			base.Form.tbmCadWeight.SP_Val = cadWeight;
			base.Form.tbNbPart.Text = num2.ToString();
			base.Form.tbNbDistinctPart.Text = num3.ToString();
			this.m_IsNewObj = this.m_IsNewAssembly;
			// Goes through the property so that ActivateTree runs with the final assembly id.
			this.SelectedAssembly = Convert.ToInt32(this.assemblyViewRow.ASS_ID.ToString());
			// Locks are taken when the form is not in creation mode, or for a new assembly, and
			// only while AddLock is true.
			if ((!base.bEnCreation || this.m_IsNewAssembly) && this.addLock)
			{
				this.GetLocksOnSpecifiedPath();
			}
		}

		protected override void AfterOpenAndNew()
		{
			base.Form.tbmSurface.SP_Unite = this.m_Converter.SP_Unite;
			base.Form.tbmPoidsBrutPiece.SP_Unite = this.m_Converter.SP_Unite;
			base.Form.tbmNetWeight.SP_Unite = this.m_Converter.SP_Unite;
			base.Form.tbmProductWeight.SP_Unite = this.m_Converter.SP_Unite;
			// Text box limits come from the column lengths of the underlying assembly table.
			base.Form.tbAssembly.MaxLength = this.assemblyViewTable.GetAssemblyTable().ASS_NAM_LENGTH;
			base.Form.tbDescription.MaxLength = this.assemblyViewTable.GetAssemblyTable().ASS_DES_LENGTH;
			base.Form.bsAssemblyViewRow.DataSource = this.assemblyViewRow;
			base.Form.dbstbMaterial.Requete = NormeLin.Base.Material.Material_Factory.requeteGetByMatScope(1);
			// Quantity input is enabled only when both the control and the row property are
			// writable.
			base.Form.II_QTY.Enabled = (!base.Form.II_QTY.IsInputReadOnly && !this.assemblyViewRow.IsReadOnlyProperty("ASS_PCE_QTY"));
			this.m_Thread = null;
			this.m_ThreadTr = null;
			this.m_ThreadW = null;
			// Subscribes to the bound row's property changes. FreeLocks removes this handler.
			this.assemblyViewRow.PropertyChanged += this.EventArgsPropertyChanged;
			// Both tool tables use ASS_ID, or 0 when it is missing. Only the assembly tool table
			// joins SpDatabase, and the part tool grid is read-only and accepts no new rows.
			this.m_PartToolTable = PartTool_Factory.GetByAssId(this.assemblyViewRow.ASS_ID.ToInt32(0));
			this.m_AssemblyToolTable = AssemblyTool_Factory.GetByAssId(this.assemblyViewRow.ASS_ID.ToInt32(0), false, false);
			SpDatabase.Add(this.m_AssemblyToolTable);
			base.Form.dgvPartTool.SetTable(this.m_PartToolTable);
			base.Form.dgvAssemblyTool.SetTable(this.m_AssemblyToolTable);
			((BindingSource)base.Form.dgvPartTool.DataSource).AllowNew = false;
			if (Param.GestionNormeEN1090)
			{
				this.LoadExecutionClass();
			}
			if (Param.PreparationDegreeManagement)
			{
				this.LoadPreparationDegree();
			}
			// When the default unit is not forced, the dimensions and the converter follow the
			// unit stored in the table's defaults.
			if (!Param.UniteDefaut && this.assemblyViewTable.DefaultValues != null)
			{
				base.Form.tbmLength.SP_Unite = this.assemblyViewTable.DefaultValues.AssUni;
				base.Form.tbmWidth.SP_Unite = this.assemblyViewTable.DefaultValues.AssUni;
				base.Form.tbmDepth.SP_Unite = this.assemblyViewTable.DefaultValues.AssUni;
				this.m_Converter.SP_Unite = this.assemblyViewTable.DefaultValues.AssUni;
			}
			if (Param.GestionProduit)
			{
				base.Form.gpProductManagement.Visible = true;
			}
			
			if (!Param.GestionProduit && !this.m_CustomerWeightShifted)
			{
				// Without product management, the customer weight field moves up once by 25 units,
				// scaled for DPI, to fill the gap left by the hidden product section.
				int num = -25;
				this.m_CustomerWeightShifted = true;
				
				base.Form.lblCustomerWeight.Location = new System.Drawing.Point(base.Form.lblCustomerWeight.Location.X, this.m_DpiManager.GetY(base.Form.lblCustomerWeight.Location.Y + num));
				base.Form.tbmCustomerWeight.Location = new System.Drawing.Point(base.Form.tbmCustomerWeight.Location.X, this.m_DpiManager.GetY(base.Form.tbmCustomerWeight.Location.Y + num));
			}
		}

		protected override void Delete(System.ComponentModel.CancelEventArgs e)
		{
			// Deleting goes ahead when no lock is held or when the lock allows it. Otherwise the
			// base delete is cancelled.
			if (this.m_Lock == null || NormeLin.Base.Lock.LockFonction.CanDeleteContractElement(this.m_Lock))
			{
				this.assemblyViewTable.Remove(this.assemblyViewRow);
			}
			else
			{
				e.Cancel = true;
			}
		}

		protected override void FormVisible()
		{
			// Always opens on the first tab. The blueprint tab needs both document management and
			// blueprint management.
			base.Form.tsGeneral.SelectedTabIndex = 0;
			base.Form.tiAttachments.Visible = Param.ElectronicDocumentManagement;
			base.Form.tiBlueprints.Visible = (Param.ElectronicDocumentManagement && Param.BlueprintManagement);
			// If focus cannot be set yet, making the box the active control gives it focus once
			// the form can take it.
			if (!base.Form.tbAssembly.Focus())
			{
				base.Form.ActiveControl = base.Form.tbAssembly;
			}
			// A new assembly created by Open goes straight through ModificationRow.
			if (this.m_IsNewAssembly)
			{
				base.ModificationRow();
			}
			this.DimensionsTabVisibility();
			if (Param.GestionProduit)
			{
				this.IsAssignedAssemblyMajoCoef();
				this.IsAssignedFunctionalFamily();
			}
		}

		protected override void BeforeClose()
		{
			// Closing releases everything, including an Action_Cancel when the cancel button is
			// enabled.
			this.FreeLocks(true);
			base.BeforeClose();
		}

		protected override void AfterCancelNew()
		{
			// The abandoned row is removed from its table.
			if (this.assemblyViewTable != null && this.assemblyViewRow != null)
			{
				this.assemblyViewTable.Remove(this.assemblyViewRow);
			}
			if (this.m_DocLinkTable != null)
			{
				this.m_DocLinkTable.ClearSourceRowPropertyChangedEvent();
				// When the row did not come from Open's new-name path, the documents listed in the
				// attachment table are deleted from the database for the current company.
				if (!this.m_IsNewAssembly)
				{
					ConnexionManager.Default.ExecDbCommandNonQuery(Document_Factory.GetCommandToDeleteWithDocNumList(this.m_DocLinkTable.GetDocNumList(), new int?(CurrentCompany.ID)), true);
				}
			}
			this.assemblyViewRow = null;
			this.assemblyViewTable = null;
			this.m_IsNewObj = false;
		}

		/// <summary>
		/// Each subscription here has a matching removal in UnhandleEvents. The conditional ones
		/// test the same Param flags, so they pair up.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();
			base.Form.tsGeneral.SelectedTabChanged += this.TabStrip_SelectedTabChanged;
			base.Form.tsGeneral.SelectedTabChanging += this.TabStrip_SelectedTabChanging;
			base.Form.cbChart.SelectedIndexChanged += this.ComboBoxChart_SelectedIndexChanged;
			base.Form.ecCle0.Enter += this.ecCle0_Enter;
			base.Form.ecCle1.Enter += this.ecCle1_Enter;
			base.Form.dbstbMaterial.Load += this.Dbstb_Material;
			base.Form.dbstbPainting.Load += this.Dbstb_Painting;
			base.Form.dbstbTreatment.Load += this.Dbstb_Treatment;
			if (Param.GestionNormeEN1090)
			{
				base.Form.dbstbExcCls.Load += this.dbstbExcCls_Load;
			}
			if (Param.GestionProduit)
			{
				base.Form.iiCoefMajo.ButtonClearClick += this.iiCoefMajo_ButtonClearClick;
			}
			base.Form.btnRefreshDimensions.Click += this.BtnRefreshDimensions_Click;
			base.Form.tsSynthese.SelectedTabChanged += this.tabStripTopSynthese_SelectedTabChanged;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			base.Form.tsGeneral.SelectedTabChanged -= this.TabStrip_SelectedTabChanged;
			base.Form.tsGeneral.SelectedTabChanging -= this.TabStrip_SelectedTabChanging;
			base.Form.cbChart.SelectedIndexChanged -= this.ComboBoxChart_SelectedIndexChanged;
			base.Form.ecCle0.Enter -= new EventHandler(this.ecCle0_Enter);
			base.Form.ecCle1.Enter -= this.ecCle1_Enter;
			base.Form.dbstbMaterial.Load -= new EventHandler(this.Dbstb_Material);
			base.Form.dbstbPainting.Load -= new EventHandler(this.Dbstb_Painting);
			base.Form.dbstbTreatment.Load -= this.Dbstb_Treatment;
			if (Param.GestionNormeEN1090)
			{
				base.Form.dbstbExcCls.Load -= new EventHandler(this.dbstbExcCls_Load);
			}
			base.Form.btnRefreshDimensions.Click -= new EventHandler(this.BtnRefreshDimensions_Click);
			// Also detaches the attachment-table handler, which LoadDocuments attaches.
			if (this.m_DocLinkTable != null)
			{
				this.m_DocLinkTable.ListChanged -= new ListChangedEventHandler(this.HandleDocLinkListChanged);
			}
			if (Param.GestionProduit)
			{
				base.Form.iiCoefMajo.ButtonClearClick -= new CancelEventHandler(this.iiCoefMajo_ButtonClearClick);
			}
			base.Form.tsSynthese.SelectedTabChanged -= new TabStrip.SelectedTabChangedEventHandler(this.tabStripTopSynthese_SelectedTabChanged);
		}

		public override void Load()
		{
			base.Load();
			base.Form.tbRev.Visible = Param.GestionRevision;
			base.Form.lblRev.Visible = Param.GestionRevision;
		}

		protected override void Trad()
		{
			base.Trad();
			base.Form.cbiQty.Text = Traduction.TradWord("Quantité d'assemblages");
			// The tree node captions are translated from their current text.
			base.Form.nodeProfileCat.Text = Traduction.TradWord(base.Form.nodeProfileCat.Text);
			base.Form.nodeProfile.Text = Traduction.TradWord(base.Form.nodeProfile.Text);
			base.Form.iiCoefMajo.ButtonClear.Tooltip = Traduction.TradWord("Supprime la surface majorée");
			base.Form.cbiPoids.Text = Traduction.TradWord("Poids (surface minorée * épaisseur moyenne)");
		}

		public override bool Dispose()
		{
			// The blueprint manager is disposed before the base disposal.
			if (this.m_BlueprintManager != null)
			{
				this.m_BlueprintManager.Dispose();
			}
			return base.Dispose();
		}

		#region IAssemblyActionContext implementation
		Function IAssemblyActionContext.FunctionProjectComposer
		{
			get
			{
				return CurrentUser.GetFunctionByType(typeof(FormProjectComposerManager));
			}
		}

		public Function FunctionAssembly
		{
			get
			{
				return CurrentUser.GetFunctionByType(typeof(FormAssemblyManager));
			}
		}
		#endregion

		/// <summary>
		/// Always a one-element list holding the bound row, which may be null.
		/// </summary>
		List<object> IAssemblyActionContext.GetSelectedItem()
		{
			return new List<object> { this.assemblyViewRow };
		}

		Level IAssemblyActionContext.SelectedLevel
		{
			get
			{
				return Level.Assembly;
			}
		}

		/// <summary>
		/// Rebuilds the GUID grid on every call. A column is added for each kind of GUID present.
		/// With both kinds, the fill weights are 20 for internal and 80 for external. With only one
		/// kind, that column fills 100. The tab is shown only when the grid has rows after binding.
		/// It reads assemblyViewRow whenever GUID management is on, so a row must be bound first.
		/// </summary>
		private void DimensionsTabVisibility()
		{
			if (Param.GestionGuid)
			{
				if (this.assemblyViewRow.AssemblyViewItemList.HaveGuid)
				{
					base.Form.dgvGuid.Columns.Clear();
					if (this.assemblyViewRow.AssemblyViewItemList.HaveInternalGuid)
					{
						this.m_Internal = new DataGridViewTextBoxColumn();
						this.m_Internal.DataPropertyName = "Internal";
						this.m_Internal.HeaderText = Traduction.TradWord("Guid interne");
						this.m_Internal.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
						this.m_Internal.Visible = true;
						base.Form.dgvGuid.Columns.Add(this.m_Internal);
					}
					if (this.assemblyViewRow.AssemblyViewItemList.HaveExternalGuid)
					{
						this.m_External = new DataGridViewTextBoxColumn();
						this.m_External.HeaderText = Traduction.TradWord("Guid externe");
						this.m_External.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
						this.m_External.DataPropertyName = "DefaultExternal";
						this.m_External.Visible = true;
						base.Form.dgvGuid.Columns.Add(this.m_External);
					}
					if (this.assemblyViewRow.AssemblyViewItemList.HaveInternalGuid && this.assemblyViewRow.AssemblyViewItemList.HaveExternalGuid)
					{
						this.m_Internal.FillWeight = 20f;
						this.m_External.FillWeight = 80f;
					}
					else if (!this.assemblyViewRow.AssemblyViewItemList.HaveInternalGuid && this.assemblyViewRow.AssemblyViewItemList.HaveExternalGuid)
					{
						this.m_External.FillWeight = 100f;
					}
					else if (this.assemblyViewRow.AssemblyViewItemList.HaveInternalGuid && !this.assemblyViewRow.AssemblyViewItemList.HaveExternalGuid)
					{
						this.m_Internal.FillWeight = 100f;
					}
					if (base.Form.dgvGuid.Columns.Count > 0)
					{
						base.Form.bsGuid.DataSource = this.assemblyViewRow.AssemblyViewItemList;
						base.Form.tiGuid.Visible = (base.Form.dgvGuid.Rows.Count > 0);
					}
					else
					{
						base.Form.tiGuid.Visible = false;
					}
				}
				else
				{
					base.Form.tiGuid.Visible = false;
				}
			}
			else
			{
				base.Form.tiGuid.Visible = false;
			}
		}

		protected override void BeforeSave(CancelEventArgs e)
		{
			// The renamed entity is captured before the base save runs, while the field is still
			// flagged as updated.
			if (((Row)this.assemblyViewRow.GetAssemblyRow()).IsFieldUpdate("ASS_ASS_TPL_LEN"))
			{
				this.m_EntityWhichIsRenamed = this.assemblyViewRow.GetAssemblyRow().ToProjectEntity(true);
			}
			base.BeforeSave(e);
		}

		private void FreeLocks(bool tout)
		{
			// Ends pending grid edits first so that typed cell values reach their rows before the
			// rows are removed or cancelled.
			base.Form.dgvAssemblyTool.EndEdit();
			base.Form.dgvPartTool.EndEdit();
			base.Form.dgvGuid.EndEdit();

			if (this.assemblyViewRow != null)
			{
				this.assemblyViewRow.PropertyChanged -= this.EventArgsPropertyChanged;
			}

			if (this.m_Lock != null)
			{
				NormeLin.Base.Lock.LockFonction.DelVerrou(this.m_Lock);
			}

			// The view lock is released only on the factory path, matching
			// GetLocksOnSpecifiedPath, which sets it only there.
			if (this.m_AssemblyView == null)
			{
				NormeLin.Base.Lock.LockFonction.DeleteLockVisu(this.Name);
			}

			// Goes through the property, so ActivateTree runs with the id of the assembly being
			// left.
			if (!this.m_IsNewAssembly && this.assemblyViewRow != null && this.assemblyViewRow.ASS_ID != null && this.assemblyViewRow.ASS_ID != DBNull.Value)
			{
				this.SelectedAssembly = Convert.ToInt32(this.assemblyViewRow.ASS_ID.ToString());
			}

			// A row in creation, or a new one, is removed. For an existing row, a full release
			// cancels pending edits when the cancel button allows it.
			if (base.bEnCreation || this.m_IsNewAssembly)
			{
				if (this.assemblyViewTable != null && this.assemblyViewRow != null)
				{
					this.assemblyViewTable.Remove(this.assemblyViewRow);
				}
			}
			else if (((DevComponents.DotNetBar.BaseItem) base.Form.tsBtnCancel).Enabled && tout)
			{
				base.Action_Cancel();
			}

			if (this.assemblyViewTable != null)
			{
				this.assemblyViewTable.RemoveFromDataBase(SpDatabase);
			}

			// For each summary thread: spin while it is Running, then Abort and Join so that the
			// thread has ended before the table is discarded. The wait cursor shows meanwhile.
			if (this.m_Thread != null)
			{
				base.Form.Cursor = Cursors.WaitCursor;
				while (this.m_Thread.ThreadState == ThreadState.Running)
				{
				}
				this.m_Thread.Abort();
				this.m_Thread.Join();
				base.Form.Cursor = Cursors.Arrow;
			}

			if (this.m_ThreadTr != null)
			{
				base.Form.Cursor = Cursors.WaitCursor;
				while (this.m_ThreadTr.ThreadState == ThreadState.Running)
				{
				}
				this.m_ThreadTr.Abort();
				this.m_ThreadTr.Join();
				this.m_ThreadTr = null;
				base.Form.Cursor = Cursors.Arrow;
			}

			if (this.m_ThreadW != null)
			{
				base.Form.Cursor = Cursors.WaitCursor;
				while (this.m_ThreadW.ThreadState == ThreadState.Running)
				{
				}
				this.m_ThreadW.Abort();
				this.m_ThreadW.Join();
				this.m_ThreadW = null;
				base.Form.Cursor = Cursors.Arrow;
			}

			if (this.m_DocLinkTable != null)
			{
				this.m_DocLinkTable.ClearSourceRowPropertyChangedEvent();
			}

			// Clearing the table makes the next New or Open load or reuse a table again.
			this.assemblyViewTable = null;
		}

		private void ActivateTree()
		{
			// Example: project 12 with drawing -1 locks the project key box and keeps New
			// disabled. Drawing 5 then enables New and auto-creation in the assembly key box.
			if (this.m_SelectedProject != -1 || this.m_SelectedDrawing != -1)
			{
				base.Form.ecCle0.Enabled = false;
				base.Form.ecCle0.ReadOnly = true;
			}
			else
			{
				base.Form.ecCle0.Enabled = true;
				base.Form.ecCle0.ReadOnly = false;
			}
			if (this.m_SelectedDrawing != -1)
			{
				base.DisableBtnNew = false;
				base.Form.ecCle1.AutoCreation = true;
			}
			else
			{
				base.DisableBtnNew = true;
				base.Form.ecCle1.AutoCreation = false;
			}
		}

		private void GetLocksOnSpecifiedPath()
		{
			NormeLin.Base.Lock.LockKey lockKey = null;
			bool flag = true;
			// The view lock is attempted only when no caller table was supplied. With a caller
			// table, flag stays true and an edit lock is always requested.
			if (this.m_AssemblyView == null)
			{
				flag = NormeLin.Base.Lock.LockFonction.SetLockVisuForElement(Level.Assembly, this.Name, this.m_SelectedAssembly);
			}
			if (flag)
			{
				// The key combines the five selection ids, with -1 for any not set. The filter
				// matches the drawing id against clé, clé1 and clé2. For drawing 42 it reads clé =
				// '42' OR clé1 = '42' OR clé2 = '42'.
				lockKey = NormeLin.Base.Lock.LockKey.Key(this.m_SelectedContract.ToString(), this.m_SelectedProject.ToString(), this.m_SelectedDrawing.ToString(), this.m_SelectedAssembly.ToString(), this.m_SelectedPart.ToString());
				base.Verrou = NormeLin.Base.Lock.LockFonction.AddVerrou(this.Name, "clé = '" + this.m_SelectedDrawing.ToString() + "' OR clé1 = '" + this.m_SelectedDrawing.ToString() + "' OR clé2 = '" + this.m_SelectedDrawing.ToString() + "'", lockKey, out this.m_Lock);
				return;
			}
			// If the view lock cannot be taken, no edit lock is requested and the form falls back
			// to the read-only lock state (BloqueEnEcriture).
			base.Verrou = Verrou.BloqueEnEcriture;
		}

		/// <summary>
		/// Thread entry points that hand the matching loader to m_MultiThreading, which was built
		/// around tsGeneral.
		/// </summary>
		private void LoadSummaryTreeInBackground()
		{
			this.m_MultiThreading.InvokeMethod(new MethodInvoker(this.LoadSummaryTreeThreadStart));
		}

		private void LoadSummaryLengthsInBackground()
		{
			this.m_MultiThreading.InvokeMethod(new MethodInvoker(this.LoadSummaryLengthTreeThreadStart));
		}

		private void LoadSummaryWeightInBackground()
		{
			this.m_MultiThreading.InvokeMethod(new MethodInvoker(this.LoadSummaryTreeThreadStartW));
		}

		public void LoadSummaryTree()
		{
			// Two queries: rows by profile category are kept in m_SummaryView for the pie, and
			// rows by profile only fill the second node.
			base.Form.nodeProfileCat.Nodes.Clear();
			this.m_SummaryView = SummaryView_Factory.GetForAssemblyByProfileCategory((int)this.assemblyViewRow.ASS_ID, this.fromArchive);
			foreach (SummaryView_Row current in this.m_SummaryView)
			{
				Node profileCatNode = this.GetProfileCatNode(current);
				base.Form.nodeProfileCat.Nodes.Add(profileCatNode);
			}
			base.Form.nodeProfile.Nodes.Clear();
			foreach (SummaryView_Row current2 in SummaryView_Factory.GetForAssembly((int)this.assemblyViewRow.ASS_ID, this.fromArchive))
			{
				Node profileNode = this.GetProfileNode(current2);
				base.Form.nodeProfile.Nodes.Add(profileNode);
			}
			// Selecting the quantity item raises SelectedIndexChanged, which draws the pie from
			// the rows just loaded. When it is already selected, the pie is drawn directly.
			if (base.Form.cbChart.SelectedItem == base.Form.cbiQty)
			{
				this.LoadSummaryPie();
			}
			else
			{
				base.Form.cbChart.SelectedItem = base.Form.cbiQty;
			}
			// Refreshes the bar chart after the profile nodes are filled.
			base.Form.barChart.Refresh();
		}

		/// <summary>
		/// Builds one slice per profile category, valued by quantity or by weight in kilograms
		/// depending on the chart combo. Example: a category row with CUM_PCE_QTY 14 gives a slice
		/// of 14 with the quantity formatter. The title is "Profils" followed by the selected
		/// item's text.
		/// </summary>
		private void LoadSummaryPie()
		{
			((BaseChart)this.m_ProfileTypesChart).Title = string.Format("{0} {1}", Traduction.TradWord("Profils"), base.Form.cbChart.SelectedItem.ToString());
			List<PiePoint> list = new List<PiePoint>();
			double num;
			ValvoNia.Base.Enums.ChartMeasure chartMeasure;
			foreach (SummaryView_Row summaryView_Row in this.m_SummaryView)
			{
				if (base.Form.cbChart.SelectedItem == base.Form.cbiQty)
				{
					num = summaryView_Row.CUM_PCE_QTY.ToDouble(0.0);
					chartMeasure = ValvoNia.Base.Enums.ChartMeasure.Quantity;
				}
				else
				{
					num = summaryView_Row.CUM_PCE_PDS.ToDouble(0.0);
					chartMeasure = ValvoNia.Base.Enums.ChartMeasure.WeightKilo;
				}

                PiePoint item = new PiePoint(summaryView_Row.PRF_CAT.ToString(), (double)num, default(System.Nullable<Color>));

                item.Formatter = ChartControl.GetFormatter(chartMeasure);
				list.Add(item);
			}
			this.m_ProfileTypesChart.SetPoints(list, null, default(ValvoNia.Base.Enums.ChartMeasure?));
		}

		/// <summary>
		/// Both node builders share FillNode for the cells and differ only in caption: category
		/// versus profile name.
		/// </summary>
		public Node GetProfileCatNode(SummaryView_Row summaryViewRow)
		{
			Node node = new Node();
			this.FillNode(node, summaryViewRow);
			node.Text = summaryViewRow.PRF_CAT.ToString();
			return node;
		}

		public Node GetProfileNode(SummaryView_Row summaryViewRow)
		{
			Node node = new Node();
			this.FillNode(node, summaryViewRow);
			node.Text = summaryViewRow.PRF_NAM.ToString();
			return node;
		}

		public void FillNode(Node node, SummaryView_Row summaryViewRow)
		{
			// Cells are quantity, length and weight. The shared converter is switched to Length
			// and then to Weight for the unit label, and stays on Weight afterwards.
			this.m_Converter.SP_Type = MeasurementType.Length;
			double quantity = summaryViewRow.CUM_PCE_QTY.ToDouble(0.0);
			Cell cell = new Cell(quantity.ToString(), base.Form.elementStyleFar);
			Cell cell2 = new Cell(string.Format("{0:N2} {1}", this.m_Converter.SetVal(summaryViewRow.CUM_PCE_LEN.ToDouble(0.0)), this.m_Converter.sLibUnit()), base.Form.elementStyleFar);
			this.m_Converter.SP_Type = MeasurementType.Weight;
			Cell cell3 = new Cell(string.Format("{0:N2} {1}", this.m_Converter.SetVal(summaryViewRow.CUM_PCE_PDS.ToDouble(0.0)), this.m_Converter.sLibUnit()), base.Form.elementStyleFar);
			node.Cells.Add(cell);
			node.Cells.Add(cell2);
			node.Cells.Add(cell3);
			// PRF_CAT is read as a character and cast to Profile_Category. An icon is set only
			// when one comes back.
			var tmp = this.GoodImageProfileCategory((Profile_Category)Convert.ToChar(summaryViewRow.PRF_CAT));
			if (tmp != null)
			{
                node.Image = tmp;
			}
		}

		private Image GoodImageProfileCategory(Profile_Category enumProfilCategory)
		{
			try
			{
				if (this.m_ListProfilTypes == null)
				{
					this.m_ListProfilTypes = ProfileTypeCollection.GetAll();
				}
				// The 24x20 icon is rescaled to a 16x16 bitmap. Any failure, including a missing
				// category, is rethrown with its inner exception.
				return new Bitmap(this.m_ListProfilTypes[enumProfilCategory].Icon24x20.ToBitmap(), new Size(16, 16));
			}
			catch (Exception innerException)
			{
				throw new Exception("Problème lors de l'affectation de l'icône au profil", innerException);
			}
		}

		private void tabStripTopSynthese_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
		{
			// Each pane's thread starts at most once per record, and only for an ASS_ID above -1,
			// with 0 used when it cannot be read. The threads run at the lowest priority in the
			// MTA.
			if (this.assemblyViewRow.ASS_ID.ToInt32(0) > -1)
			{
				if (e.NewTab == this.form.tiSyntheseLongueur && this.m_ThreadTr == null)
				{
					this.m_ThreadTr = new Thread(new ThreadStart(this.LoadSummaryLengthsInBackground));
					this.m_ThreadTr.SetApartmentState(ApartmentState.MTA);
					this.m_ThreadTr.Priority = ThreadPriority.Lowest;
					this.m_ThreadTr.Start();
					return;
				}
				if (e.NewTab == base.Form.tiSyntheseWeight && this.m_ThreadW == null)
				{
					this.m_ThreadW = new Thread(new ThreadStart(this.LoadSummaryWeightInBackground));
					this.m_ThreadW.SetApartmentState(ApartmentState.MTA);
					this.m_ThreadW.Priority = ThreadPriority.Lowest;
					this.m_ThreadW.Start();
				}
			}

		}

		private void ecCle0_Enter(object sender, EventArgs e)
		{
			// The project query is rebuilt on every entry, scoped to the current company.
			base.Form.ecCle0.Requete = Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID, true);
		}

		private void ecCle1_Enter(object sender, EventArgs e)
		{
			// The assembly list depends on the project key box. Convert.ToInt32 converts its key
			// value, so a project must be chosen first.
			base.Form.ecCle1.Requete = Assembly_Factory.sRequeteAssemblyForProject(Convert.ToInt32(base.Form.ecCle0.ValeurCle), false);
		}

		private void Dbstb_Treatment(object sender, EventArgs e)
		{
			// These handlers set which manager form the box opens for creating a new entry.
			base.Form.dbstbTreatment.UserControlCreationType = typeof(FormTreatmentManager);
		}

		private void Dbstb_Material(object sender, EventArgs e)
		{
			base.Form.dbstbMaterial.UserControlCreationType = typeof(FormMaterialManager);
		}

		private void Dbstb_Painting(object sender, EventArgs e)
		{
			base.Form.dbstbPainting.UserControlCreationType = typeof(FormPaintingManager);
		}

		private void TabStrip_SelectedTabChanging(object sender, TabStripTabChangingEventArgs e)
		{
			if (e.NewTab == base.Form.tiBlueprints)
			{
				// While file storage is not migrated or not ready, the blueprint tab cannot be
				// entered. The single OK button means the change is cancelled after the warning.
				if (!NormeLin.Base.Document.FilesManagement.FilestreamMigrated || !NormeLin.Base.Document.FilesManagement.IsReady)
				{
					var result = MessageBox.Show(Traduction.TradWord(NormeLin.Base.Document.FilesManagement.WarningMessage), Traduction.TradWord("Schémas"), SP_Message_Image.Warning, MessageBoxButtons.OK);
					if (result == DialogResult.OK || result == DialogResult.Cancel)
					{
						e.Cancel = true;
					}
				}
				else if (this.assemblyViewRow.BPR_ID.IsNullOrDbNull())
				{
					e.Cancel = MessageBox.Show(Traduction.TradWord("La nomenclature des schémas va être effacée."), "Attention", SP_Message_Image.Warning, MessageBoxButtons.OKCancel) != DialogResult.OK;
				}
			}
		}

		private void TabStrip_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
		{
			// The summary tree starts only once per record and only for a stored assembly.
			// Attachments and blueprints load below whatever the id is.
			if ((int)this.assemblyViewRow.ASS_ID != -1)
			{
				if (e.NewTab == base.Form.tiSynthese)
				{
					if (this.m_Thread == null)
					{
						this.m_MultiThreading = new MultiThreading(base.Form.tsGeneral);
						this.m_Thread = new Thread(new ThreadStart(this.LoadSummaryTreeInBackground));
						this.m_Thread.SetApartmentState(ApartmentState.MTA);
						this.m_Thread.Priority = ThreadPriority.Lowest;
						this.m_Thread.Start();
					}
				}
			}

			if (e.NewTab == base.Form.tiAttachments)
			{
				this.LoadDocuments();
			}

			if (e.NewTab == base.Form.tiBlueprints)
			{
				this.LoadBpEditor();
			}
		}

		private void ComboBoxChart_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.LoadSummaryPie();
		}

		private void LoadDocuments()
		{
			// The existing attachment table is reused when it is keyed on the same ASS_ID.
			// Otherwise the old one is detached and removed from SpDatabase before a new one is
			// built.
			if (this.m_DocLinkTable == null || this.m_DocLinkTable.ColKey1.ToInt32(0) != this.assemblyViewRow.ASS_ID.ToInt32(0))
			{
				if (this.m_DocLinkTable != null)
				{
					this.m_DocLinkTable.ListChanged -= this.HandleDocLinkListChanged;
					SpDatabase.Remove(this.m_DocLinkTable);
				}
				
				// In creation mode the row itself and its ASS_TYP as EntityType are passed.
				// Otherwise both are null and the links come from ASS_ID alone.
				this.m_DocLinkTable = DocLink_Factory.GetForEntity(base.bEnCreation ? this.assemblyViewRow : null, (!base.bEnCreation) ? null : new Dictionary<string, string>
				{
					{
						"EntityType",
						this.assemblyViewRow.ASS_TYP.ToString()
					}
				}, "ASS_ID", new object[]
				{
					this.assemblyViewRow.ASS_ID.ToInt32(0)
				});

				SpDatabase.Add(this.m_DocLinkTable);
				base.Form.dlAttachments.SpDatabase = SpDatabase;
				base.Form.dlAttachments.DocLinkTable = this.m_DocLinkTable;
				this.m_DocLinkTable.ListChanged += this.HandleDocLinkListChanged;
				return;
			}
			// The reuse path unsubscribes before subscribing so that the handler stays attached
			// exactly once.
			this.m_DocLinkTable.ListChanged -= this.HandleDocLinkListChanged;
			base.Form.dlAttachments.DocLinkTable = this.m_DocLinkTable;
			this.m_DocLinkTable.ListChanged += this.HandleDocLinkListChanged;
		}

		private void HandleDocLinkListChanged(object sender, ListChangedEventArgs e)
		{
			// Keeps ASS_DOC_FLG in step with the attachments: 1 after any addition, 0 once the
			// last one is deleted. The flag is written only when its value differs.
			switch (e.ListChangedType)
			{
			case ListChangedType.ItemAdded:
				if (this.assemblyViewRow.ASS_DOC_FLG.ToInt32(0) != 1)
				{
                    this.assemblyViewRow.ASS_DOC_FLG = 1;
				}
				break;

			case ListChangedType.ItemDeleted:
				if (this.m_DocLinkTable.Count == 0 && this.assemblyViewRow.ASS_DOC_FLG.ToInt32(0) != 0)
				{
                    this.assemblyViewRow.ASS_DOC_FLG = 0;
				}
				break;
			}
		}

		private void LoadBpEditor()
		{
			// The first call loads attachments, the blueprint, revision and event tables, and the
			// manager. Later calls only hand over the current document table.
			if (this.m_BlueprintManager == null)
			{
				this.LoadDocuments();
				int projectId = (this.m_SelectedProject != -1) ? this.m_SelectedProject : this.m_KeyProject;
				if (this.m_BlueprintTable == null)
				{
					this.m_BlueprintTable = Blueprint_Factory.GetByComIds(new HashSet<int>
					{
						projectId
					});
					SpDatabase.Add(this.m_BlueprintTable);
					// Links the assembly table's ASS_ID to the blueprint table so that SpDatabase
					// treats them as dependent.
					SpDatabase.AddDependency(this.assemblyViewTable.GetAssemblyTable(), new string[]
					{
						"ASS_ID"
					}, this.m_BlueprintTable, new string[]
					{
						"ASS_ID"
					}, "");
				}
				if (this.m_BlueprintRevTable == null)
				{
					this.m_BlueprintRevTable = BlueprintRev_Factory.GetByComIds(new HashSet<int>
					{
						projectId
					});
					SpDatabase.Add(this.m_BlueprintRevTable);
				}
				if (this.m_BlueprintEvtTable == null)
				{
					// Events are loaded for the assembly's BPR_ID, or 0 when it has none.
					int eventCause = this.assemblyViewRow.BPR_ID.ToInt32(0);
					this.m_BlueprintEvtTable = BlueprintEvent_Factory.GetByBlueprintId(eventCause);
					SpDatabase.Add(this.m_BlueprintEvtTable);
					SpDatabase.AddDependency(this.m_BlueprintEvtTable, new string[]
					{
						"ASS_ID"
					}, this.m_BlueprintTable, new string[]
					{
						"ASS_ID"
					}, "");
				}
				this.m_BlueprintManager = new BlueprintManager(this.m_BlueprintTable, this.m_BlueprintRevTable, this.assemblyViewTable.GetAssemblyTable(), null, base.Form.dlAttachments.DocTable, this.m_DocLinkTable, this.m_BlueprintEvtTable, SpDatabase);
                this.m_BlueprintManager.EnsuresReady(new HashSet<int>
				{
					projectId
				});
				this.m_BlueprintManager.EnableAutoLogging(BlueprintEventProcess.Update);
			}
			else
			{
				this.m_BlueprintManager.DocumentTable = base.Form.dlAttachments.DocTable;
			}
			// An assembly without a blueprint gets a default one, and the flag makes a later
			// cancel leave the blueprint tab.
			if (this.assemblyViewRow.BPR_ID.IsNullOrDbNull())
			{
				this.m_refreshBlueprintData = true;
				this.m_BlueprintManager.NewDefaultBlueprintForAssembly(this.assemblyViewRow.ASS_ID.ToInt32(0));
			}
			base.Form.blueprintEditor.Init(this.m_BlueprintManager, BlueprintEditor.OperationMode.Browse, this.assemblyViewRow.ASS_ID.ToInt32(0));
		}

		private void LoadExecutionClass()
		{
			// Bold marks an assigned execution class, italic one that is not assigned. The three
			// methods below use the same pattern.
			base.Form.dbstbExcCls.Font = new System.Drawing.Font(base.Form.dbstbExcCls.Font, (this.assemblyViewRow.GetAssemblyRow().IsAssignedExecutionClassId() ? FontStyle.Bold : FontStyle.Italic));
		}

		private void LoadPreparationDegree()
		{
			base.Form.dbstbPrepDegree.Font = new System.Drawing.Font(base.Form.dbstbPrepDegree.Font, (this.assemblyViewRow.GetAssemblyRow().IsAssignedPreparationDegree() ? FontStyle.Bold : FontStyle.Italic));
		}

		/// <summary>
		/// Routes each property change to the matching font refresh. The templated check runs
		/// separately, for any property in TemplatedAssemblyProperties.
		/// </summary>
		private void EventArgsPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ASS_EXC_CLS_ID")
			{
				this.LoadExecutionClass();
			}
			else if (e.PropertyName == "ASS_PRE_DEG_ID")
			{
				this.LoadPreparationDegree();
			}
			else if (e.PropertyName == "ASS_MAJO")
			{
				this.IsAssignedAssemblyMajoCoef();
			}
			else if (e.PropertyName == "FFA_COD")
			{
				this.IsAssignedFunctionalFamily();
			}
			if (AssemblyView_Row.TemplatedAssemblyProperties.Contains(e.PropertyName))
			{
				this.m_AssemblyHasChanged = this.assemblyViewRow.IsTemplateAssembly();
			}
		}

		private void dbstbExcCls_Load(object sender, EventArgs e)
		{
			base.Form.dbstbExcCls.ModeRequete = true;
			base.Form.dbstbExcCls.Requete = NormeLin.Base.ExecutionClass.ExecutionClass_Factory.sRequeteExecutionClassesForCompany(CurrentCompany.ID);
		}

		private void BtnRefreshDimensions_Click(object sender, EventArgs e)
		{
			// Works on the caller-supplied row, so nothing happens when no row was handed in.
			if (this.AssemblyViewRow != null)
			{
				var len = this.AssemblyViewRow.ASS_LEN.ToDouble(0.0);
				var width = this.AssemblyViewRow.ASS_WDT.ToDouble(0.0);
				var depth = this.AssemblyViewRow.ASS_DEPTH.ToDouble(0.0);
				// Confirmation is asked only when a dimension is already positive. Answering No
				// leaves everything unchanged.
				if (len > 0.0 || width > 0.0 || depth > 0.0)
				{
					if (MessageBox.Show(Traduction.TradWord("Êtes-vous sûr de vouloir remplacer les dimensions existantes par la longueur hors tout en conservant les PIDs intérieures et extérieures et l'épaisseur minimale?"), Traduction.TradWord("Mise à jour des dimensions"), SP_Message_Image.Warning, MessageBoxButtons.YesNo) == DialogResult.No)
					{
						return;
					}
				}
				var updateDimensionsOptions = new UpdateDimensionsOptions
				{
					Length = len,
					Width = width,
					Depth = depth
				};
				// The action runs with this manager as its context and the current dimensions as
				// options, and is disposed after Run.
				using (UpdateDimensionsAssemblyAction applicationProcess = new UpdateDimensionsAssemblyAction(this, updateDimensionsOptions))
				{
					(applicationProcess as ApplicationProcess<object, AssemblyActionResult>).Run();
				}
			}
		}

		private void iiCoefMajo_ButtonClearClick(object sender, CancelEventArgs e)
		{
			// Clears the coefficient in the row and cancels the control's own clear, so the row
			// value alone decides what is shown.
			this.assemblyViewRow.ASS_MAJO = DBNull.Value;
			e.Cancel = true;
		}

		/// <summary>
		/// Fills one tree node and one pie slice per length class. Class n is labelled (n-1)-n in m
		/// or ft by unit, so class 3 in metric reads "2-3m". The slice value is the quantity, and
		/// the length cell is rounded to two decimals.
		/// </summary>
		public void LoadSummaryLengths()
		{
			this.form.tvSyntheseLongueur.Nodes.Clear();
			DataTable partQuantitiesByLengthRange = SummaryView_Factory.GetPartQuantitiesByLengthRange((int)this.assemblyViewRow.ASS_ID, this.m_Converter.SP_Unite, this.fromArchive, Level.Assembly);
			List<PiePoint> list = new List<PiePoint>();
			this.m_LengthsChart.Title = Traduction.TradWord("Longueurs");
			if (partQuantitiesByLengthRange != null)
			{
				if (partQuantitiesByLengthRange.Rows.Count > 0)
				{
					foreach (DataRow dataRow in partQuantitiesByLengthRange.Rows)
					{
						int num = dataRow["PAR_LEN_CLA"].ToInt32(0);
						string name = (num - 1).ToString() + "-" + num.ToString() + ((this.m_Converter.SP_Unite == Unite.Metric) ? "m" : "ft");
						long num2 = dataRow["ASS_QTY"].ToInt64(0);
						double num3 = ValvoNia.Base.Tools.Math.Round(dataRow["ASS_LEN"].ToDouble(0.0), 2, false);
						Node node = new Node();
						node.Text = name;
						node.Cells.Add(new Cell(num2.ToString(), this.form.elementStyleFar));
						node.Cells.Add(new Cell(num3.ToString() + "m", this.form.elementStyleFar));
						this.form.tvSyntheseLongueur.Nodes.Add(node);
						list.Add(new PiePoint(name, (double)num2, default(System.Nullable<Color>)));
					}
				}
			}
			this.m_LengthsChart.SetPoints(list, null, default(ValvoNia.Base.Enums.ChartMeasure?));
		}

		/// <summary>
		/// Same layout for weight classes. Class n spans 5 kg steps in metric and 10 lb steps
		/// otherwise, so class 4 reads "15-20kg" or "30-40lb". The slice value is the quantity.
		/// </summary>
		public void LoadSummaryWeight()
		{
			base.Form.tvSyntheseWeight.Nodes.Clear();
			DataTable partQuantitiesByWeightRange = SummaryView_Factory.GetPartQuantitiesByWeightRange((int)this.assemblyViewRow.ASS_ID, this.m_Converter.SP_Unite, this.fromArchive, Level.Assembly);
			List<PiePoint> list = new List<PiePoint>();
			((BaseChart)this.m_WeightsChart).Title = Traduction.TradWord("Poids");
			if (partQuantitiesByWeightRange != null)
			{
				if (partQuantitiesByWeightRange.Rows.Count > 0)
				{
					foreach (DataRow dataRow in partQuantitiesByWeightRange.Rows)
					{
						int num = dataRow["PAR_WEI_CLA"].ToInt32(0);
						
						string name = string.Format("{0}-{1}{2}", 5 * (num - 1), 5 * num, "kg");
						if (this.m_Converter.SP_Unite != Unite.Metric)
						{
							name = string.Format("{0}-{1}{2}", 10 * (num - 1), 10 * num, "lb");
						}
						long num2 = dataRow["ASS_QTY"].ToInt64(0);
						double num3 = System.Math.Round(dataRow["ASS_WEI"].ToDouble(0.0), 2);
						Node node = new Node();
						node.Text = name;
						node.Cells.Add(new Cell(num2.ToString(), base.Form.elementStyleFar));
						node.Cells.Add(new Cell(num3.ToString() + "kg", base.Form.elementStyleFar));
						base.Form.tvSyntheseWeight.Nodes.Add(node);
						list.Add(new PiePoint(name, (double)num2, default(Color?)));
					}
				}
			}
			this.m_WeightsChart.SetPoints(list, null, default(ValvoNia.Base.Enums.ChartMeasure?));
		}

		private void IsAssignedAssemblyMajoCoef()
		{
			base.Form.iiCoefMajo.Font = new System.Drawing.Font(base.Form.iiCoefMajo.Font, (this.assemblyViewRow.IsAssignedAssemblyMajoCoef() ? FontStyle.Bold : FontStyle.Italic));
		}

		private void IsAssignedFunctionalFamily()
		{
			base.Form.dbstbFunctionalFamily.Font = new System.Drawing.Font(base.Form.dbstbFunctionalFamily.Font, (this.assemblyViewRow.IsAssignedFunctionalFamily() ? FontStyle.Bold : FontStyle.Italic));
		}

		/// <summary>
		/// Returns the bound row, unlike the AssemblyViewRow property.
		/// </summary>
		public AssemblyView_Row GetAssemblyViewRow()
		{
			return this.assemblyViewRow;
		}

		/// <summary>
		/// Thin wrappers that give each summary loader a delegate for m_MultiThreading.
		/// </summary>
		private void LoadSummaryTreeThreadStart()
		{
			this.LoadSummaryTree();
		}

		private void LoadSummaryLengthTreeThreadStart()
		{
			this.LoadSummaryLengths();
		}

		private void LoadSummaryTreeThreadStartW()
		{
			this.LoadSummaryWeight();
		}
	}
}
