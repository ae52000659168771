/*
 * Runs the fabrication job editing screen. It builds the composition grid columns and wires the
 * form events, then creates or opens a Fabjob row and registers its tables with SpDatabase so they
 * are saved or cancelled together. New must run before AfterOpenAndNew, which needs the row and
 * table that New sets. LnkIdExport must be set before HandleEvents, because it decides whether the
 * post-save import handler is attached. Secondary tabs load only when first shown: info and
 * summary on background threads, toolings through the grid's auto-load events, and feedback dates
 * directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Chart.Xy;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.UI;
using NormeLin.Base.Booking;
using NormeLin.Base.Link;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.FabjobFbkTyp;
using NormeLin.Plm.FabjobPi;
using NormeLin.Plm.FabjobStatus;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.Met;
using use = ValvoNia.Base.Tools;
using Traduction = ValvoNia.Base.Traduction;
using LinkHelper = Jalvavel.Forms.Data.Link.LinkHelper;
using DateTimeInputColumn = DevComponents.DotNetBar.Controls.DataGridViewDateTimeInputColumn;

namespace Jalvavel.Forms.Plm.Nesting
{
	/// <summary>
	/// Screen manager for one fabrication job. It keeps the job row and several related tables
	/// (pieces, status, composition, nest details, tools, feedback types) that the form's tabs and
	/// grids are bound to.
	/// </summary>
	public class FormFabJobManager : FormStandardManager<FormFabJob>
	{
		/// <summary>
		/// Table and row the screen works on, set by New; BeforeClose clears them. The
		/// underscore-prefixed twins hold values that callers pass in through the public
		/// properties.
		/// </summary>
		private Fabjob_Table table;
		private Fabjob_Table _fabJobTable;
		private Fabjob_Row row;
		private Fabjob_Row _fabJobRow;
		private FabjobStatus_Table _fabJobStatusTable;
		private FabjobPi_Table _fabJobPiTable;
		private Fabdet_Table _fabdetTable;
		private Nestdet_Table _nestdetTable;
		private Nesting_Table _nestTable;
		private PartTool_Table _partToolTable;
		private FabjobFbkTyp_Table _fabjobFbkTypTable;
		/// <summary>
		/// The getter returns the working table, but the setter stores into _fabJobTable, which New
		/// then uses as the working table instead of loading one through the factory.
		/// </summary>
		public NormeLin.Plm.Fabjob.Fabjob_Table FabJobTable
		{
			get { return table; }
			set
			{
				if (_fabJobTable != value)
				{
					_fabJobTable = value;
				}
			}
		}
		/// <summary>
		/// The getter returns the working row, but the setter stores into _fabJobRow, which is the
		/// row handed to FormAddFabDetManager when the user adds composition lines.
		/// </summary>
		public NormeLin.Plm.Fabjob.Fabjob_Row FabJobRow
		{
			get { return row; }
			set
			{
				if (_fabJobRow != value)
				{
					_fabJobRow = value;
				}
			}
		}
		/// <summary>
		/// Composition line count captured when the job is opened.
		/// </summary>
		private int _fabdetCount;
		/// <summary>
		/// Set in BeforeSave once the composition table has pending changes. No shown code resets
		/// it to false, so once set it stays true for the life of this manager.
		/// </summary>
		private bool _needRefresh;
		public bool NeedRefresh { get { return _needRefresh; } }
		/// <summary>
		/// Used by the background loaders to run UI updates through InvokeMethod; it is built on
		/// the tab control in the constructor.
		/// </summary>
		private MultiThreading multiThreading;
		/// <summary>
		/// Background threads for the info and summary tabs. Each is created at most once, because
		/// the tab handler only starts one while the field is still null.
		/// </summary>
		private System.Threading.Thread _threadInfo;
		private System.Threading.Thread _threadSynthese;
		private use.UnitConverter unitConverter;
		/// <summary>
		/// Set in BeforeSave when the watched field changed. It makes the booking date update and
		/// the post-save import run without a nesting table.
		/// </summary>
		private bool _mefIdChanged;
		private XyChart _chart;
		/// <summary>
		/// Turns adding composition lines on or off through both the grid's add-row flag and its
		/// "new" button in the bar, so the two always stay in step.
		/// </summary>
		public bool CanAddPart
		{
			get { return form.dgvComposition.AllowUserToAddRows; }
			set
			{
				form.dgvComposition.AllowUserToAddRows = value;
				form.dgvComposition.EnableButtonNewInBar = value;
			}
		}
		public bool CanDeleteMEF { get { return !DisableBtnDelete; } set { DisableBtnDelete = !value; } }
		/// <summary>
		/// Export link id; -1 means none. Any value above zero turns on the Delete pre-load of
		/// nestings, the OnSaveOK import and the skip of the booking date update in BeforeSave.
		/// </summary>
		private int _lnkId_Export = -1;
		public int LnkIdExport { get { return _lnkId_Export; } set { _lnkId_Export = value; } }
		public FormFabJobManager()
		{
			// Keeps the chart bar usable when the rest of the form is read-only, and marks the
			// name field as required.
			this.SetReadOnlyControlsException(form.barChart);
			this.ChampObligatoire(form.tbName);
			this.HandleDataGridViewColumns(form.dgvComposition);
			this.LockStandard = new NormeLin.Base.Lock.LockStandard(this.Name, "FormFabJobManager");
			// Both key editors and the name and description boxes are capped at 31 characters.
			this.form.ecCle0.MaxLength = 31;
			this.form.ecCle1.MaxLength = 31;
			form.tbName.MaxLength = 31;
			form.tbDescription.MaxLength = 31;
			this.form.tsGeneral.SelectedTab = form.tiGeneral; //need for multithreading. need to inistialize tabcontrol
			multiThreading = new MultiThreading(this.form.tsGeneral);
			// Length converter in the configured unit with two decimals; the weight and area boxes
			// use the same unit.
			unitConverter = new use.UnitConverter();
			unitConverter.SP_Unite = Param.Unite;
			unitConverter.SP_Nb_Decimale = 2;
			unitConverter.SP_Type = MeasurementType.Length;
			this.form.tbmPoids.SP_Unite = Param.Unite;
			this.form.tbmSurface.SP_Unite = Param.Unite;
			// Combo item values are the ChartMeasure members. RefreshChart reads them back as
			// strings and uses them as Ws_Row column names.
			form.cbiQty.Value = ChartMeasure.QTY;
			form.cbiWeight.Value = ChartMeasure.WEIGHT;
			form.cbiTime.Value = ChartMeasure.TIME;
			// Tooling grid: assembly quantity is read-only, and the tooling name and dimensions
			// columns are hidden.
			this.form.dgvToolings.Columns[NormeLin.Plm.PartTool.PartTool_Row.PartAssemblyQtyName].ReadOnly = true;
			this.form.dgvToolings.Columns[NormeLin.Plm.PartTool.PartTool_Row.ToolingNameName].Visible = false;
			this.form.dgvToolings.Columns[NormeLin.Plm.PartTool.PartTool_Row.DimensionsName].Visible = false;
			// The status combo, its label and the status tab are shown only when drawing status is
			// enabled. The combo gets the translated status collection, which AfterOpenAndNew
			// later filters for the current job.
			if (Param.DrawingStatus)
			{
				DrawingStatusCollection statusCollection = NormeLin.Base.Param.Param_Factory.GetDrawingStatusCollection();
				SP_Traduction.TradProjectStatusTypeCollection(statusCollection, false);
				this.form.cbMEF_STA.DataSource = statusCollection;
				this.form.cbMEF_STA.Visible = true;
				this.form.lblStatut.Visible = true;
				this.form.tiStatus.Visible = true;
			}
			else
			{
				this.form.cbMEF_STA.Visible = false;
				this.form.lblStatut.Visible = false;
				this.form.tiStatus.Visible = false;
			}
		}
		/// <summary>
		/// Adds the extra composition grid columns in a fixed order, so the column order depends on
		/// the GestionGuid and bPhase flags. It then enables editing, filtering, config saving and
		/// row add/delete on the grid. It also hides the priority label and input when priority
		/// mode is None.
		/// </summary>
		private void HandleDataGridViewColumns(SP_DataGridView dataGridView)
		{
			dataGridView.Columns.Add(
				SP_DataGridViewColumn.AddImageColumn(Fabdet_Row.ValSTATUSName, SP_ImageColumnType.FabDetValStatus,
					true, Traduction.TradWord("NormeLinGridViewColumnText_ValStatus")));
			DataGridViewColumn workstation = SP_DataGridViewColumn.AddTextBoxColumn(Fabdet_Row.WS_NAMName,
				"NormeLinGridViewColumnText_WS");
			dataGridView.Columns.Add(workstation);
			DataGridViewColumn result = SP_DataGridViewColumn.AddTextBoxColumn(Fabdet_Row.VAL_REALName, Fabdet_Row.VAL_REAL_UNITName);
			dataGridView.Columns.Add(result);
			DataGridViewColumn load = SP_DataGridViewColumn.AddTextBoxColumn(Fabdet_Row.NEST_TO_PRODUCENAME,
				Fabjob_Row.NES_BON_QTY_UNITName);
			dataGridView.Columns.Add(load);
			// Both GUID columns are added only when GestionGuid is set, each at its own place in
			// the sequence.
			if (Param.GestionGuid)
				dataGridView.Columns.Add(
					SP_DataGridViewColumn.AddTextBoxColumn(Fabdet_Row.GuidUserName,
						"NormeLinGridViewColumnText_Guid", true,
						Traduction.TradWord("NormeLinGridViewColumnHeadText_Guid")));
			DataGridViewColumn column5 = SP_DataGridViewColumn.AddTextBoxColumn("FabdetColumn5", "FabdetColumnFormat1");
			dataGridView.Columns.Add(column5);
			if (Param.GestionGuid)
				dataGridView.Columns.Add(
					SP_DataGridViewColumn.AddTextBoxColumn("FabdetColumn6", "FabdetColumnText6", true,
						Traduction.TradWord("FabdetColumnHeader6")));
			if (Param.bPhase)
			{
				DataGridViewColumn phase1 = SP_DataGridViewColumn.AddTextBoxColumn("FabdetPhaseColumn1", "FabdetPhaseColumnText1");
				dataGridView.Columns.Add(phase1);
				DataGridViewColumn phase2 = SP_DataGridViewColumn.AddTextBoxColumn("FabdetPhaseColumn2", "FabdetPhaseColumnText2");
				dataGridView.Columns.Add(phase2);
			}
			DataGridViewColumn column7 = SP_DataGridViewColumn.AddTextBoxColumn("FabdetColumn7", "FabdetColumnText7");
			dataGridView.Columns.Add(column7);
			DataGridViewColumn column8 = SP_DataGridViewColumn.AddTextBoxColumn("FabdetColumn8", "FabdetColumnText8");
			dataGridView.Columns.Add(column8);
			DataGridViewColumn column9 = SP_DataGridViewColumn.AddTextBoxColumn("FabdetColumn9", "FabdetColumnFormat2");
			column9.DataPropertyName = "FabdetProperty9";
			dataGridView.Columns.Add(column9);
			SPTextBoxMesureColumn measure1 = SP_DataGridViewColumn.AddTextBoxMesureColumn("FabdetMeasure1", "FabdetColumnFormat1");
			measure1.DataPropertyUniteName = "FabdetMeasureUnit";
			dataGridView.Columns.Add(measure1);
			SPTextBoxMesureColumn measure2 = SP_DataGridViewColumn.AddTextBoxMesureColumn("FabdetMeasure2", "FabdetColumnFormat1");
			measure2.DataPropertyUniteName = "FabdetMeasureUnit";
			dataGridView.Columns.Add(measure2);
			DataGridViewColumn column10 = SP_DataGridViewColumn.AddTextBoxColumn("FabdetColumn10", "FabdetColumnText10");
			dataGridView.Columns.Add(column10);
			// The start and end date columns are 100 pixels wide and accept an empty value.
			DateTimeInputColumn start = SP_DataGridViewColumn.AddDateTimeInputColumn("FabdetDate1", "FabdetColumnFormat2",
				false, false, false, default(DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility));
			dataGridView.Columns.Add(start);
			start.Width = 100;
			start.AllowEmptyState = true;
			DateTimeInputColumn end = SP_DataGridViewColumn.AddDateTimeInputColumn("FabdetDate2", "FabdetColumnFormat2",
				false, false, false, default(DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility));
			dataGridView.Columns.Add(end);
			end.Width = 100;
			end.AllowEmptyState = true;
			DataGridViewColumn column11 = SP_DataGridViewColumn.AddTextBoxColumn("FabdetColumn11", "FabdetColumnFormat2", true,
				Traduction.TradWord("FabdetColumnHeader11"));
			dataGridView.Columns.Add(column11);
			DataGridViewColumn column12 = SP_DataGridViewColumn.AddTextBoxColumn("FabdetColumn12", "FabdetColumnFormat2", true,
				Traduction.TradWord("FabdetColumnHeader12"));
			dataGridView.Columns.Add(column12);
			DataGridViewColumn column13 = SP_DataGridViewColumn.AddTextBoxColumn("FabdetColumn13", "FabdetColumnText13");
			dataGridView.Columns.Add(column13);
			dataGridView.ShowColumnContextMenu = true;
			dataGridView.CanEditGrid = true;
			dataGridView.SupportFiltering = true;
			dataGridView.SaveConfig = true;
			dataGridView.AllowUserToDeleteRows = true;
			dataGridView.AllowUserToAddRows = true;
			if (Param.ProdPriorityMode == ProdPriorityMode.None)
			{
				form.lblPriority.Visible = false;
				form.iiPriority.Visible = false;
			}
		}
		/// <summary>
		/// Subscribes the form handlers before calling the base. OnSaveOK is attached only if
		/// LnkIdExport is above zero at this moment. UnhandleEvents detaches under the same test,
		/// so changing LnkIdExport between the two calls leaves the handler attached or detaches
		/// one never added.
		/// </summary>
		protected override void HandleEvents()
		{
			this.form.ecCle1.Enter += this.ecCle1_Enter;
			this.form.dgvComposition.ClickBtnNew += dgvComposition_ClickBtnNew;
			if (this.LnkIdExport > 0)
				SpDatabase.OnSaveOK += SpDatabase_OnSaveOK;
			this.form.tsGeneral.SelectedTabChanged += tsGeneral_SelectedTabChanged;
			this.form.cbChart.SelectedIndexChanged += cbChart_SelectedIndexChanged;
			this.form.spMefSummary1.LoadCompleted += spMefSummary1_LoadCompleted;
			this.form.Resize += Fabjob_Resize;
			((ElnoRa.SP_DataGridView)this.form.dgvToolings).BeginLoadDataAuto +=
				dgvToolings_BeginLoadDataAuto;
			((ElnoRa.SP_DataGridView)this.form.dgvToolings).LoadingDataAuto +=
				dgvToolings_LoadingDataAuto;
			((ElnoRa.SP_DataGridView)this.form.dgvToolings).LoadDataAutoCompleted +=
				dgvToolings_LoadDataAutoCompleted;
			base.HandleEvents();
		}
		/// <summary>
		/// Mirrors HandleEvents, but calls the base first and then removes the same handlers.
		/// </summary>
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			this.form.ecCle1.Enter -= this.ecCle1_Enter;
			this.form.dgvComposition.ClickBtnNew -= dgvComposition_ClickBtnNew;
			if (this.LnkIdExport > 0)
				SpDatabase.OnSaveOK -= SpDatabase_OnSaveOK;
			this.form.tsGeneral.SelectedTabChanged -= tsGeneral_SelectedTabChanged;
			this.form.cbChart.SelectedIndexChanged -= cbChart_SelectedIndexChanged;
			this.form.spMefSummary1.LoadCompleted -= spMefSummary1_LoadCompleted;
			this.form.Resize -= Fabjob_Resize;
			((ElnoRa.SP_DataGridView)this.form.dgvToolings).BeginLoadDataAuto -=
				dgvToolings_BeginLoadDataAuto;
			((ElnoRa.SP_DataGridView)this.form.dgvToolings).LoadingDataAuto -=
				dgvToolings_LoadingDataAuto;
			((ElnoRa.SP_DataGridView)this.form.dgvToolings).LoadDataAutoCompleted -=
				dgvToolings_LoadDataAutoCompleted;
		}
		/// <summary>
		/// Uses the table passed through FabJobTable if there is one, otherwise gets one from the
		/// factory with id -1. It then adds a new row whose company id comes from Key1 and whose
		/// name comes from Nom. Key1 must hold an integer, or Convert.ToInt32 throws.
		/// </summary>
		protected override void New(string Key1, string Nom)
		{
			base.New(Key1, Nom);
			if (_fabJobTable != null)
				table = _fabJobTable;
			else
				table = Fabjob_Factory.GetById(-1);
			row = new Fabjob_Row(table.GetTable());
			row.CPY_ID = Convert.ToInt32(Key1);
			row.MEF_NAM = Nom;
			table.NewRow(row);
			// Empty piece and status tables are loaded with id -1 so the bindings in
			// AfterOpenAndNew have a source.
			_fabJobPiTable = FabjobPi_Factory.GetById(-1);
			_fabJobStatusTable = FabjobStatus_Factory.GetByMefId(-1);
		}
		/// <summary>
		/// Binds the row and the related tables to the form and registers the job and composition
		/// tables with SpDatabase. The main table is added only if absent, while the composition
		/// table is added each time it is reloaded. When MEF_ID cannot be converted, ToInt32(0)
		/// turns it into 0.
		/// </summary>
		protected override void AfterOpenAndNew()
		{
			base.AfterOpenAndNew();
			form.bsFabJobRow.DataSource = row;
			if (!SpDatabase.Contains(table))
				SpDatabase.Add(table);
			_fabdetTable = Fabdet_Factory.GetByMefIdForFormFabJob(row.MEF_ID.ToInt32(0));
			form.dgvComposition.DataSource = _fabdetTable;
			form.dgvComposition.ClearSelection();
			SpDatabase.Add(_fabdetTable);
			_fabdetCount = _fabdetTable.Count;
			// The simulation tab shows only when piece rows exist. The summary tab shows when
			// either the production manager or viewer module is present.
			form.tiSimulationInfo.Visible = _fabJobPiTable != null && _fabJobPiTable.Count > 0;
			form.tiSynthese.Visible = ModuleManager.Manager.HaveModule(Features.ProductionManager)
				|| ModuleManager.Manager.HaveModule(Features.ProductionViewer);
			form.bsFabjobPiTable.DataSource = _fabJobPiTable;
			form.bsFabjobStatusTable.DataSource = _fabJobStatusTable;
			form.dgvComposition.Function = Function;
			// With drawing status on, the status list is filtered from the row's current status.
			// If the nesting status is not driven by drawing status and the form is editable, the
			// grid gets a fresh Function instead of the manager's. This happens when the lowest
			// nesting status is Validated or Nested and is below the highest nesting status on
			// other jobs.
			if (Param.DrawingStatus)
			{
				(form.cbMEF_STA.DataSource as DrawingStatusCollection).FilterForFabjobBy((DrawingStatus)row.MEF_STA.ToInt32(0));
				if (!Param.UpdateNestingStatusByDrawingStatus && !isReadOnly)
				{
					DrawingStatus minStatus = Nesting_Factory.GetMinStatusForMefId(row.MEF_ID.ToInt32(0));
					DrawingStatus maxOtherStatus = Fabdet_Factory.GetMaxNesStaOtherMef(row.MEF_ID.ToInt32(0));
					if ((minStatus == DrawingStatus.Validated || minStatus == DrawingStatus.Nested) && minStatus < maxOtherStatus)
						form.dgvComposition.Function = new Function();
				}
			}
		}
		/// <summary>
		/// Before the base delete, the nesting list is loaded when an export link is set, because
		/// the post-save import uses it. With production or plate nesting modules, it refuses jobs
		/// with processing in progress and asks before deleting jobs that have monitors. It then
		/// starts cleanup tasks, removes the row and optionally updates workstations.
		/// </summary>
		protected override void Delete(CancelEventArgs e)
		{
			if (_lnkId_Export > 0)
				_nestTable = Nesting_Factory.GetByMefIdSansProvisoire(row.MEF_ID.ToInt32(0));
			if (ModuleManager.Manager.HaveModule(Features.ProductionManager) || ModuleManager.Manager.HaveModule(Features.PlateNesting))
			{
				if (table != null && row != null)
				{
					int mefId = row.MEF_ID.ToInt32(0);
					if (mefId > 0 && Fabjob_Factory.HasProcessingMonitorMan(mefId))
					{
						// Setting e.Cancel and returning skips base.Delete entirely, so nothing is
						// removed.
						ElnoRa.MessageBox.Show(Traduction.TradWord("FormFabJob_DeleteProcessingMessage"),
							Traduction.TradWord("FormFabJob_DeleteProcessingTitle"), SP_Message_Image.Warning, MessageBoxButtons.OK);
						e.Cancel = true;
						return;
					}
					if (mefId > 0 && Fabjob_Factory.HasMonitor(mefId)
						&& ElnoRa.MessageBox.Show(Traduction.TradWord("FormFabJob_DeleteMonitorMessage"),
							Traduction.TradWord("FormFabJob_DeleteMonitorTitle"), SP_Message_Image.Warning, MessageBoxButtons.OKCancel) != DialogResult.OK)
					{
						e.Cancel = true;
						return;
					}
					if (ModuleManager.Manager.HaveModule(Features.PlateNesting))
					{
						// Initialize runs on the calling thread. Only Run goes to a background
						// task, which disposes the cleaner when it finishes. Delete does not wait
						// for either task.
						PlateNestingCleaner cleaner = new PlateNestingCleaner(new List<int> { mefId });
						cleaner.Initialize();
						Task.Factory.StartNew(() =>
						{
							using (cleaner)
							{
								cleaner.Run();
							}
						});
						if (ModuleManager.Manager.HaveModule(Features.Palletization))
						{
							// Pallet cleanup runs only when plate nesting and palletization are
							// both present; it gets the job id and its list of nesting numbers.
							PalettizingCleaner palettizingCleaner = new PalettizingCleaner(mefId, row.NES_BON_LIST.ToString());
							Task.Factory.StartNew(() =>
							{
								using (palettizingCleaner)
								{
									palettizingCleaner.Run();
								}
							});
						}
					}
					// The row is cleared after removal, so later code in this method must use the
					// saved mefId, not row.
					table.Remove(row);
					row = null;
					if (ModuleManager.Manager.HaveModule(Features.ProductionManager) && Param.MefRemovedUpdateWorkstation)
					{
						MefWsUpdater updater = new MefWsUpdater(new List<int> { mefId });
						updater.Update();
					}
				}
			}
			base.Delete(e);
		}
		/// <summary>
		/// Finishes any pending tooling grid edit, then takes the job and nest-detail tables out of
		/// SpDatabase and clears the references.
		/// </summary>
		protected override void BeforeClose()
		{
			base.BeforeClose();
			((ElnoRa.SP_DataGridView)form.dgvToolings).EndEdit();
			if (table != null && SpDatabase.Contains(table))
				SpDatabase.Remove(table);
			if (_nestdetTable != null && SpDatabase.Contains(_nestdetTable))
				SpDatabase.Remove(_nestdetTable);
			table = null;
			row = null;
			_nestdetTable = null;
		}
		/// <summary>
		/// Registers the nest-detail table so it is saved with the rest. When composition has
		/// pending changes, it sets MEF_USI and, if the job has processes, sets the flags that mark
		/// it for a production check. It then rebuilds the post-save command list.
		/// </summary>
		protected override void BeforeSave(CancelEventArgs e)
		{
			base.BeforeSave(e);
			if (_nestdetTable != null)
				SpDatabase.Add(_nestdetTable);
			if (!_needRefresh)
				_needRefresh = _fabdetTable.PendingChanges;
			if (_needRefresh)
			{
				row.MEF_USI = 1;
				if (ModuleManager.Manager.HaveModule(Features.ProductionManager)
					&& Processing_Factory.HaveProcess(row.MEF_ID.ToInt32(0), CurrentCompany.ID))
				{
					row.MEF_CHK_PROD = 1;
					row.MEF_CALC_PROD = 0;
				}
			}
			_mefIdChanged = row.IsFieldUpdate("FabjobWatchedField");
			// The list is cleared first so commands from an earlier save are not run again. It is
			// then given the nest-detail update and the progress update for this job.
			SpDatabase.dbcExecAfterLastTable.Clear();
			SpDatabase.dbcExecAfterLastTable.Add(Fabjob_Factory.GetCommandUpdateNestdetForMef(row.MEF_ID.ToInt32(0), CurrentCompany.ID, -1));
			SpDatabase.dbcExecAfterLastTable.Add(Fabjob_Factory.DbCommandUpdateProdProgress(new List<int> { row.MEF_ID.ToInt32(0) },
				NormeLin.Base.Enums.ProgressBarLevel.Fabjob, true, null));
			// The booking date follows the production date only with supplies management and stock
			// management on, no export link and the watched field changed. A null production date
			// adds no command.
			if (ModuleManager.Manager.HaveModule(Features.SuppliesManagement)
				&& CurrentCompany.StockManagement && _lnkId_Export <= 0 && _mefIdChanged)
			{
				DateTime? productionDate = row.MEF_DAT_PROD.ToDateTimeNullable();
				if (productionDate.HasValue)
					SpDatabase.dbcExecAfterLastTable.Add(Booking_Factory.GetCommandUpdateDate(row.MEF_ID.ToInt32(0), productionDate.Value, null));
			}
		}
		protected override void AfterSave()
		{
			base.AfterSave();
			this.form.dgvComposition.ClearSelection();
		}
		/// <summary>
		/// Re-adds the nest-detail table so the cancel also reverts rows added through the
		/// composition dialog.
		/// </summary>
		protected override void BeforeCancel()
		{
			base.BeforeCancel();
			if (_nestdetTable != null)
				SpDatabase.Add(_nestdetTable);
		}
		/// <summary>
		/// After the base cancel, it reloads the feedback dates only if that tab was already
		/// loaded. It then resets the displayed quantity on each composition line. _fabdetTable
		/// must already be set by AfterOpenAndNew.
		/// </summary>
		protected override void Cancel()
		{
			base.Cancel();
			if (form.tvFeedbackTypeDates1.IsLoaded() && _fabjobFbkTypTable != null)
				form.tvFeedbackTypeDates1.LoadFeedbackTypes(row.CPY_ID.ToInt32(0), _fabjobFbkTypTable, FabJobRow.MEF_ID.ToInt32(0), -1, -1);
			Fabdet_Row[] fabdetRows = _fabdetTable.GetAllRows();
			for (int i = 0; i < fabdetRows.Length; i++)
				fabdetRows[i].ResetDisplayQuantityValue();
		}
		protected override void Trad()
		{
			base.Trad();
			form.cbiQty.Text = Traduction.TradWord("FormFabJob_ChartQty");
			form.cbiTime.Text = Traduction.TradWord("FormFabJob_ChartTime");
			form.cbiWeight.Text = Traduction.TradWord("FormFabJob_ChartWeight");
		}
		/// <summary>
		/// Runs on the tooling grid's auto-load; the table is bound in the completion handler.
		/// </summary>
		private void LoadPartTools()
		{
			_partToolTable = PartTool_Factory.GetForFabjobScreen(row.MEF_ID.ToInt32(0));
		}
		private void dgvToolings_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
		{
		}
		private void dgvToolings_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
		{
			LoadPartTools();
		}
		/// <summary>
		/// On error, it shows the message and leaves the grid unbound. Otherwise it binds the tools
		/// and blocks new rows through the binding source.
		/// </summary>
		private void dgvToolings_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				ElnoRa.Data.MessageBox.Show(e.Error);
				return;
			}
			form.dgvToolings.SetTable(_partToolTable);
			((BindingSource)form.dgvToolings.DataSource).AllowNew = false;
		}
		/// <summary>
		/// Narrows the second key editor to jobs of the company chosen in the first key editor.
		/// </summary>
		private void ecCle1_Enter(object sender, EventArgs e)
		{
			this.form.ecCle1.Requete = Fabjob_Factory.RequestGetByCpyId(Convert.ToInt32(this.form.ecCle0.ValeurCleInt), -1, -1, -1, -1);
		}
		/// <summary>
		/// Opens the add-line dialog on the shared composition table and the current nest-detail
		/// table, and selects updated rows while it is open. After it closes, the manager's
		/// nest-detail table is kept only if the composition table has changes; otherwise the
		/// previous one stays.
		/// </summary>
		private void dgvComposition_ClickBtnNew(object sender, EventArgs e)
		{
			using (FormAddFabDetManager manager = new FormAddFabDetManager(_fabJobRow, _fabdetTable))
			{
				manager.NestdetTable = _nestdetTable;
				manager.OnFabDetRowsUpdated += AddFabDet_FabDetRowsUpdated;
				manager.SetTitle("FormAddFabDet_Title");
				manager.Load();
				manager.ShowDialog();
				manager.OnFabDetRowsUpdated -= AddFabDet_FabDetRowsUpdated;
				if (_fabdetTable != null && _fabdetTable.IsUpdate(false))
					_nestdetTable = manager.NestdetTable;
			}
		}
		/// <summary>
		/// Selects every grid row whose LMF_ID matches an updated line, comparing each updated row
		/// with each grid row and skipping the new-row placeholder.
		/// </summary>
		private void AddFabDet_FabDetRowsUpdated(object sender, List<Fabdet_Row> updatedRows)
		{
			form.dgvComposition.ClearSelection();
			foreach (Fabdet_Row fabdet in updatedRows)
			{
				foreach (DataGridViewRow gridRow in form.dgvComposition.Rows)
				{
					if (!gridRow.IsNewRow && ((Fabdet_Row)gridRow.DataBoundItem).LMF_ID.ToInt32(0) == fabdet.LMF_ID.ToInt32(0))
						gridRow.Selected = true;
				}
			}
		}
		/// <summary>
		/// Runs after a successful save when an export link is set. It imports with the nesting
		/// table loaded in Delete, or, with no nesting table but a changed watched field, with
		/// parameters asking for the production date update of this job. Errors are shown, not
		/// rethrown.
		/// </summary>
		private void SpDatabase_OnSaveOK(object sender, EventArgs e)
		{
			NestDorrevikExportImportParameters parameters = null;
			if (_lnkId_Export > 0 && (_nestTable != null || _mefIdChanged))
			{
				try
				{
					if (_nestTable != null)
					{
						parameters = new NestDorrevikExportImportParameters(new MultiThreading(form), _nestTable);
					}
					else
					{
						parameters = new NestDorrevikExportImportParameters();
						parameters.UpdateDateProd = true;
						parameters.MefId = row.MEF_ID.ToInt32(0);
					}
					new LinkImportManager(Link_Factory.GetById(_lnkId_Export, null).GetFirst())
						.RunImport(parameters, null, LinkHelper.GetFormImportInitializer(), DllFile.GetDllFileInitializer());
				}
				catch (Exception ex)
				{
					ElnoRa.Data.MessageBox.Show(ex);
				}
			}
		}
		private void SetProgressVisible(bool visible)
		{
			form.pbWeight.Visible = visible;
			form.pbArea.Visible = visible;
			form.pbPartQty.Visible = visible;
			form.pbNbFabdet.Visible = visible;
			form.pbNbNestdet.Visible = visible;
		}
		/// <summary>
		/// Runs on _threadInfo. It shows the progress bars and blank values, fetches the job
		/// figures off the UI thread, then shows them and hides the bars, each UI step going
		/// through multiThreading.
		/// </summary>
		private void LoadInfos()
		{
			multiThreading.InvokeMethod(() => SetProgressVisible(true));
			multiThreading.InvokeMethod(() => ShowInfos(FabjobInfos.Empty));
			FabjobInfos infos = Fabjob_Factory.GetInfosForFabjob(row.MEF_ID.ToInt32(-1), false);
			multiThreading.InvokeMethod(() => ShowInfos(infos));
			multiThreading.InvokeMethod(() => SetProgressVisible(false));
		}
		/// <summary>
		/// Runs on _threadSynthese, but the summary load itself is passed to multiThreading. Its
		/// completion event then selects the quantity chart item.
		/// </summary>
		private void LoadSynthese()
		{
			multiThreading.InvokeMethod(() => LoadWorkstationSummary());
		}
		private void LoadWorkstationSummary()
		{
			form.spMefSummary1.Load(new object[] { row.MEF_ID.ToInt32(-1) });
		}
		/// <summary>
		/// Creates the chart on first use. It maps the selected combo value to a measure,
		/// defaulting to QTY when it matches neither WEIGHT nor TIME. It then plots one point per
		/// workstation, using that value as the Ws_Row column name.
		/// </summary>
		private void RefreshChart()
		{
			if (_chart == null)
			{
				_chart = new XyChart(null, false, true, false, DateTimeDisplay.None);
				form.mefChartControl.SetChart(_chart, false);
			}
			string measureName = ((DevComponents.Editors.ComboItem)form.cbChart.SelectedItem).Value.ToString();
			ChartMeasure measure = ChartMeasure.QTY;
			if (measureName.ToUpperInvariant() == ChartMeasure.WEIGHT.ToString())
				measure = ChartMeasure.WEIGHT;
			else if (measureName.ToUpperInvariant() == ChartMeasure.TIME.ToString())
				measure = ChartMeasure.TIME;
			List<StringXyPoint> points = new List<StringXyPoint>();
			if (form.spMefSummary1.WsTable != null && form.spMefSummary1.WsTable.Count > 0)
			{
				foreach (Ws_Row ws in form.spMefSummary1.WsTable)
				{
					// Zero, negative or unconvertible values are skipped; for example a
					// workstation at 0 has no bar, while 3.5 is plotted.
					if (!(ws[measureName].ToDouble(0d) > 0d))
						continue;
					double value = use.Math.Round(ws[measureName].ToDouble(0d), 2, false);
					StringXyPoint point = new StringXyPoint(ws.WS_NAM.ToString(), value);
					points.Add(point);
				}
			}
			_chart.SetPoints("", points, measure, false, default(PointsType), null);
		}
		/// <summary>
		/// A null argument zeroes weight and area and empties the part count.
		/// </summary>
		private void ShowInfos(FabjobInfos infos)
		{
			if (infos != null)
			{
				form.tbmPoids.SP_Val = infos.Weight;
				form.tbmSurface.SP_Val = infos.Area;
				form.tbNbPart.Text = infos.NbPart.ToString();
				form.tbNbFabdet.Text = infos.NbFabdet.ToString();
				form.tbNbNestdet.Text = infos.NbNestdet.ToString();
				return;
			}
			form.tbmPoids.SP_Val = 0d;
			form.tbmSurface.SP_Val = 0d;
			form.tbNbPart.Text = string.Empty;
		}
		/// <summary>
		/// Ignored while MEF_ID is -1. Otherwise each tab loads once. Info and summary start
		/// low-priority MTA threads that are never reset. Toolings start the grid auto-load while
		/// no tool table exists. Dates load the feedback types, register them with SpDatabase and
		/// fill the tree view.
		/// </summary>
		private void tsGeneral_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
		{
			if ((int)row.MEF_ID == -1)
				return;
			if (e.NewTab == form.tiInfo && _threadInfo == null)
			{
				_threadInfo = new System.Threading.Thread(LoadInfos);
				_threadInfo.SetApartmentState(System.Threading.ApartmentState.MTA);
				_threadInfo.Priority = System.Threading.ThreadPriority.Lowest;
				_threadInfo.Start();
				return;
			}
			if (e.NewTab == form.tiSynthese && _threadSynthese == null)
			{
				_threadSynthese = new System.Threading.Thread(LoadSynthese);
				_threadSynthese.SetApartmentState(System.Threading.ApartmentState.MTA);
				_threadSynthese.Priority = System.Threading.ThreadPriority.Lowest;
				_threadSynthese.Start();
				return;
			}
			if (e.NewTab == form.tiToolings && _partToolTable == null)
			{
				((ElnoRa.SP_DataGridView)form.dgvToolings).LoadDataAuto();
				return;
			}
			if (e.NewTab == form.tiDates && !form.tvFeedbackTypeDates1.IsLoaded())
			{
				_fabjobFbkTypTable = FabjobFbkTyp_Factory.GetByMefId(row.MEF_ID.ToInt32(0), null);
				if (_fabjobFbkTypTable != null)
					SpDatabase.Add(_fabjobFbkTypTable);
				form.tvFeedbackTypeDates1.LoadFeedbackTypes(row.CPY_ID.ToInt32(0), _fabjobFbkTypTable, FabJobRow.MEF_ID.ToInt32(0), -1, -1);
			}
		}
		private void cbChart_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshChart();
		}
		private void spMefSummary1_LoadCompleted(object sender, EventArgs e)
		{
			form.cbChart.SelectedItem = form.cbiQty;
		}
		/// <summary>
		/// Only while the summary tab is visible, the chart panel takes 40 percent of the form
		/// width; a 1000-pixel form gives a 400-pixel panel.
		/// </summary>
		private void Fabjob_Resize(object sender, EventArgs e)
		{
			if (form.tiSynthese.Visible)
				form.pnlChart.Width = (int)(form.Width * 0.4);
		}
	}
}
