/*
 * Drives a shipping-planning screen: it loads carriages, vehicle classes, vehicles and vehicle
 * resources for the current company, links them with foreign-key dependencies, and feeds a
 * schedule view with one resource row per vehicle-backed resource and one assignable task per
 * carriage. Double-clicking a grid cell, double-clicking a schedule task and the schedule's
 * context-menu item all lead to EditCarriage, which stores the row and opens a modal carriage
 * form. OnOpenFormShown then hands that stored row to the opened form. AfterOpenAndNew must run
 * before any refresh, because it creates the tables and schedule manager that
 * RefreshVehicleTaskItemCollection reads.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

using System.Windows.Controls;
using System.Windows;
using Core = ValvoNia;
using Data  = NormeLin;
using Model = ZalneBex;
using Controls = ElnoRa;
using DevComponents.DotNetBar;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

using ElnoRa.Data;

using NormeLin;
using NormeLin.Plm.WorkResource.Resource;
using NormeLin.Plm.Ship.Carriage; using Resource = NormeLin.Plm.WorkResource.Resource;

using ElnoRa.Data.Alridex.Plan.DataControl;
using ElnoRa.Printing;

using ValvoNia.Base.Collections;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Printing;
using Jalvavel.Forms.Plm.Ship;
using NormeLin.Plm.Ship.VehicleClass;
using NormeLin.Plm.Ship.Vehicle;
using DlhSoft.Windows.Data;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data.Alridex.Plan.Schedule;
namespace Jalvavel.Forms.Plm.Ship
{
	/// <summary>
	/// Class that manages the "FormPlanShipping" form.
	/// </summary>
	public class FormPlanShippingManager : FormStandardManager<FormPlanShipping>
	{
		/// <summary>
		/// Rights shared by the carriage grid and every carriage form opened from here: rows can be
		/// modified but not created or deleted.
		/// </summary>
		private Function m_functionCarriage;
		
		private ScheduleManager m_scheduleManager;
		private VehicleClass_Table m_tableVehicleClass;
		private Resource_Table m_tableResource;
		private Carriage_Table m_tableCarriage;
		private Vehicle_Table m_tableVehicle;
		private ObservableCollection<CarriageRowTaskItem> m_carriageTaskItemCollection;
		private ObservableCollection<VehicleResourceItem> m_vehicleTaskItemCollection;

		/// <summary>
		/// Row being edited. EditCarriage sets it before opening the modal form, and
		/// OnOpenFormShown reads it to pass the name and id to that form.
		/// </summary>
		private Carriage_Row m_carriageRow;
		
		public FormPlanShippingManager()
		{
			// Without the production scheduling authorisation the constructor throws before any
			// grid setup, so the manager is never built.
			if(!VelviLor.Manager.HaveAutorisation(Features.ProductionScheduling))
			{
				throw new VelviLor.ProtectException((string)null);
			}
			
			m_functionCarriage = new Function();
			m_functionCarriage.bCreation=false;
			m_functionCarriage.bDelete=false;
			m_functionCarriage.bModification=true;
			
			BuildPackageColumns.Carriages(Form.dgvCarriages, null, null);
			Form.dgvCarriages.Function = m_functionCarriage;
			
			Form.dgvCarriages.SP_ContextMenuBar = Form.cmbCarriage;
			Form.dgvCarriages.SP_ContextMenuName = StringsJson.dgvCarriage;
		}
		
		protected override void HandleEvents()
		{
			base.HandleEvents();
			
			Form.btnPlan.Click += this.OnPlanClick;
			
			Form.carriageStateFilterSelector.ValueChanged += this.OnCarriageStateFilterSelectorValueChanged;
			Form.dgvCarriages.CellDoubleClick += this.dgvCarriage_CellDoubleClick;
			Form.scheduleView.TaskDoubleClic += this.scheduleView_TaskDoubleClic;
			Form.scheduleView.SelectedDateChange += this.scheduleView_SelectedDateChange;
			
			Form.cmbCarriage.PopupOpen += this.cmbCarriage_PopupOpen;
			
			Form.tsBtnPrint.Click += this.tsBtnPrint_Click;
		}
		
		
		/// <summary>
		/// Detaches the same seven handlers that HandleEvents attaches, so a reopened form does not
		/// receive duplicate events.
		/// </summary>
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			
			Form.btnPlan.Click -= this.OnPlanClick;
			
			Form.carriageStateFilterSelector.ValueChanged -= this.OnCarriageStateFilterSelectorValueChanged;
			Form.dgvCarriages.CellDoubleClick -= this.dgvCarriage_CellDoubleClick;
			Form.scheduleView.TaskDoubleClic -= this.scheduleView_TaskDoubleClic;
			
			Form.cmbCarriage.PopupOpen -= this.cmbCarriage_PopupOpen;
			
			Form.scheduleView.SelectedDateChange -= this.scheduleView_SelectedDateChange;
			
			Form.tsBtnPrint.Click -= this.tsBtnPrint_Click;
		}
		
		
		public override void Load()
		{
			base.Load();
			
			Form.dgvCarriages.SP_HistBar = null;
			
			//Context Menu
			
			var contextMenu=new System.Windows.Controls.ContextMenu();
			// Single context-menu entry for schedule assignments; its click opens the carriage
			// behind the clicked assignment's task.
			var menuItem=new MenuItem();
			menuItem.Header=Traduction.TradWord(StringsJson.lstcmd);
			menuItem.Click+=this.MenuItem_Click;
			contextMenu.Items.Add(menuItem);
			
			Form.scheduleView.AssignmentContextMenu=contextMenu;
			
			Form.timeLineViewToolBar1.SelectedDate=DateTime.Now;
		}
		
		
		protected override void FormVisible()
		{
			base.FormVisible();
			
			Enable_BtnPrint(true);
		}
		
		
		#region AfterOpenAndNew
		
		protected override void AfterOpenAndNew()
		{
			base.AfterOpenAndNew();
			
			// Carriages, vehicles and resources are filtered by the current company. Vehicle
			// classes are loaded in full, and only vehicle-type resources are kept.
			m_tableCarriage=Carriage_Factory.GetByCpyId(CurrentCompany.ID);
			m_tableVehicleClass=VehicleClass_Factory.GetAll();
			m_tableVehicle=Vehicle_Factory.GetByCpyId(CurrentCompany.ID);
			m_tableResource=Resource_Factory.GetByCpyIdAndType(CurrentCompany.ID,ResourceType.Vehicle);
			m_scheduleManager=new ScheduleManager(ResourceType.Vehicle);
			
			((DbSearchTextBoxColumn)Form.dgvCarriages.Columns["VHC_CLA_ID"]).SPTable=m_tableVehicleClass;
			((DbSearchTextBoxColumn)Form.dgvCarriages.Columns["VHC_ID"]).SPTable=m_tableVehicle;

			// The carriage table gets the same lookup tables that the search columns above use.
			m_tableCarriage.VehicleClassTable=m_tableVehicleClass;
			m_tableCarriage.VehicleTable=m_tableVehicle;

			Form.bsCarriageTable.DataSource=m_tableCarriage;

			// The tables are registered before the dependencies below are declared.
			// RefreshVehicleTaskItemCollection looks up child rows by the relation name
			// "FK_Vehicle_RSC_Del", so the two names must stay identical.
			SpDatabase.Add(m_tableCarriage);
			SpDatabase.Add(m_tableVehicle);
			SpDatabase.Add(m_tableResource);
			
			// foreign key Vehicle -> Resource del
			SpDatabase.AddDependency(m_tableVehicle,new []{nameof(Vehicle_Row.RSC_ID)},m_tableResource,new[]{nameof(Resource_Row.RSC_ID)},"FK_Vehicle_RSC_Del");
			
			// foreign key Carriage -> Vehicle del
			SpDatabase.AddDependency(m_tableCarriage,new []{nameof(Carriage_Row.VHC_ID)},m_tableVehicle,new[]{nameof(Vehicle_Row.VHC_ID)},"FK_Carriage_VHC_Carriage");
			
			Form.scheduleView.UpdateControlTimeLinePage();
			
			// Full rebuild: resource rows and carriage tasks are both recreated from the freshly
			// loaded tables.
			RefreshVehicleTaskItemCollection(true);
		}
		
		#endregion
		
		
		protected override void Cancel()
		{
			base.Cancel();
			
			// After a cancel, both resource rows and carriage tasks are rebuilt, so the schedule
			// shows the reverted data.
			RefreshVehicleTaskItemCollection(true);
		}
		
		
		protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, Controls.ManagedForm managedForm)
		{
			base.OnOpenFormShown(formManager,managedForm);
			
			switch(managedForm)
			{
				// Only the carriage form is handled here; other managed forms pass through
				// unchanged.
				case FormCarriageManager formCarriageManager:
					if(m_carriageRow!=null)
					{
						if(Variables.IsModeDebugTech) {
							formManager.SetTitleExtension(string.Format(" - Id -> {0}", m_carriageRow.CAR_ID));
						}
						// CAR_ID is converted with a fallback of 0 when it cannot be read as an
						// integer.
						formCarriageManager.SetCle1(m_carriageRow.CAR_NAM.ToString(),m_carriageRow.CAR_ID.ToInt32(0));
					}
					break;
			}
		}
		
		
		protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, Controls.ManagedForm managedForm)
		{
			base.OnOpenFormClosed(formManager,managedForm);
			
			// Clears the binding suspension that EditCarriage switched on before opening the modal
			// form.
			if(SuspendBindingNormeLinBase) {
				SuspendBindingNormeLinBase=false;
			}
		}
		
		
		#region RefreshTaskItemCollection
		
		/// <summary>
		/// With updateTaskItemsSource false, the resource rows are kept and only the carriage tasks
		/// are rebuilt. Both item sources are detached first, so the view is not bound to items
		/// while they are disposed and replaced.
		/// </summary>
		void RefreshVehicleTaskItemCollection(bool updateTaskItemsSource = true)
		{
			Form.scheduleView.AssignableTaskItemsSource=null;
			
			if(updateTaskItemsSource)
			{
				Form.scheduleView.ItemsSource=null;
			}
			
			Form.scheduleView.Schedule=m_scheduleManager.MainSchedule.Schedule;
			
			if(updateTaskItemsSource)
			{
				// Ressource
				
				if(m_vehicleTaskItemCollection!=null)
				{
					foreach(ResourceRowResourceItem vehicleResourceItem in m_vehicleTaskItemCollection)
					{
						vehicleResourceItem.Dispose();
					}
				}
				
				m_vehicleTaskItemCollection=new ObservableCollection<VehicleResourceItem>();
				Form.scheduleView.ItemsSource=m_vehicleTaskItemCollection;
				
				
				// Each resource uses only its first child vehicle. A resource with no vehicle, or
				// with no schedule in the manager (RSC_ID falls back to -1), gets no row.
				foreach(Resource_Row rowResource in m_tableResource)
				{
					var rows=rowResource.DataRow.GetChildRows("FK_Vehicle_RSC_Del");
					
					if((rows!=null)&&(rows.Length>0))
					{
						var vehicle = rows[0].ToSpRow() as Vehicle_Row;
						
						if(vehicle!=null)
						{
							var schedule = m_scheduleManager[rowResource.RSC_ID.ToInt32(-1)];
							
							if(schedule!=null)
							{
								var vehicleTaskItem = new VehicleResourceItem(rowResource,vehicle);
								
								m_vehicleTaskItemCollection.Add(vehicleTaskItem);
								
								// The schedule is assigned after the item is added, and the
								// binding is then reset so the row picks it up.
								vehicleTaskItem.Schedule=schedule.Schedule;
								vehicleTaskItem.ResetBinding();
							}
						}
					}
				}
			}
			
			if(m_carriageTaskItemCollection!=null)
			{
				foreach (CarriageRowTaskItem carriageTaskItem in m_carriageTaskItemCollection)
				{
					carriageTaskItem.Dispose();
				}
			}
			
			m_carriageTaskItemCollection=new ObservableCollection<CarriageRowTaskItem>();
			Form.scheduleView.AssignableTaskItemsSource=m_carriageTaskItemCollection;

			
			// Every carriage in the table's current view becomes an assignable task, so
			// filtered-out carriages are left out.
			foreach(Carriage_Row carriageRow in m_tableCarriage)
			{
				var carriageTaskItem=new CarriageRowTaskItem(carriageRow);
				
				m_carriageTaskItemCollection.Add(carriageTaskItem);
				
				carriageTaskItem.SuspendBinding=true;
					carriageTaskItem.ResetBinding();
				carriageTaskItem.SuspendBinding=false;
				
				carriageTaskItem.ResetBinding();
			}
		}
		
		#endregion

		/// <summary>
		/// Opens the editor only when the clicked element's DataContext is an Assignment that has a
		/// task; other clicks do nothing.
		/// </summary>
		void MenuItem_Click(object sender, RoutedEventArgs e)
		{
			var fe = e.OriginalSource as FrameworkElement;

			if(fe==null) {
				return;
			}

			if(fe.DataContext is Assignment)
			{
				var assignment = (Assignment)fe.DataContext;

				if(assignment.Task!=null)
				{
					EditCarriage(assignment.Task);
				}
			}
       }
		
		void OnCarriageStateFilterSelectorValueChanged(object sender, EventArgs e)
		{
			if(Form.carriageStateFilterSelector.GetSelectedValues()!=null)
			{
				// The selected states are joined as integers. For example, selecting states 1 and
				// 3 gives "1,3" and the filter "[CAR_STA_Int] IN (1,3)". Only the exact string
				// "0,1,2,3" clears the filter, so the same four states in a different order still
				// produce an IN filter.
				var arg=string.Join(",",Form.carriageStateFilterSelector.GetSelectedValues().Select(val=>(int)val));
				
				if(arg=="0,1,2,3")
				{
					m_tableCarriage.Filter=null;
				}
				else
				{
					m_tableCarriage.Filter=string.Format("[CAR_STA_Int] IN ({0})", arg);
				}
			}
			
			// Only the carriage tasks are rebuilt to match the new filter. This runs even when no
			// selection is returned.
			RefreshVehicleTaskItemCollection(false);
		}

		
		void scheduleView_TaskDoubleClic(object sender, TaskEventArgs e) {
			EditCarriage(e.Task);	
		}
		

		/// <summary>
		/// Tasks whose item is not a carriage task are ignored.
		/// </summary>
		void EditCarriage(Task task)
		{
			var rowTaskItem = task.TaskItem as CarriageRowTaskItem;

			if(rowTaskItem!=null) {
				EditCarriage(rowTaskItem.Row);
			}
		}

		void EditCarriage(Carriage_Row carriageRow)
		{
			if(carriageRow!=null)
			{
				m_carriageRow=carriageRow;
				FormCarriageManager formCarriageManager;
				
				// Suspended while the modal carriage form is open; OnOpenFormClosed switches it
				// back off.
				SuspendBindingNormeLinBase=true;
				
				formCarriageManager=new FormCarriageManager();
				
				formCarriageManager.CarriageRow=m_carriageRow;
				formCarriageManager.StatusToApply=-1;
				
				formCarriageManager.CarriageTable=m_tableCarriage;
				formCarriageManager.VehicleClassTable=m_tableVehicleClass;
				formCarriageManager.VehicleTable=m_tableVehicle;
				
				formCarriageManager.SetDroits(m_functionCarriage);

				formCarriageManager.FermetureSurAutreSaisie=true;
				
				// Opening the form raises OnOpenFormShown, which passes the row stored above to
				// it.
				OpenModalManagedForm(formCarriageManager);
			}
		}
		#region scheduleView_SelectedDateChange
		
	/// <summary>
	/// EventHandler attached to the "scheduleView" object (ElnoRa.Data.Plm.Plan.Schedule.WpfScheduleChartResourceListView.SelectedDateChange).
	/// <p>ElnoRa.Data.Plm.Plan.Schedule.WpfScheduleChartResourceListView.SelectedDateChange</p>
	/// </summary>
		void scheduleView_SelectedDateChange(object sender, EventArgs e)
		{
			// Keeps the toolbar date in step with the date picked in the schedule.
			Form.timeLineViewToolBar1.SelectedDate=Form.scheduleView.SelectedDate;
		}
		

		#endregion
		
		#region dgvCarriage_CellDoubleClick
		
	/// <summary>
	/// EventHandler attached to the "dgvCarriage" object (DataGridViewCellEventHandler.CellDoubleClick).
	/// <p>DataGridViewCellEventHandler.CellDoubleClick</p>
	/// </summary>
		void dgvCarriage_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			Carriage_Row carriageRow=null;
	
			// Clicks on row headers (column index below 0) and on column headers (row index below
			// 0) open nothing.
			if(e.ColumnIndex>=0)
			{
				if(e.RowIndex>=0)
				{
					carriageRow=Form.dgvCarriages.Rows[e.RowIndex].DataBoundItem as Carriage_Row;
				}
				
				if(carriageRow!=null) {
					EditCarriage(carriageRow);
				}
			}
		}

		#endregion
		#region cmbCarriage_PopupOpen
		/// <summary>
		/// EventHandler attached to the "cmbCarriage" object (DotNetBarManager.PopupOpen).
		/// <p>DotNetBarManager.PopupOpen</p>
		/// </summary>
		void cmbCarriage_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			Carriage_Row carriageRow=null;
			
			if(Form.dgvCarriages.CurrentRow!=null)
			{
				carriageRow=Form.dgvCarriages.CurrentRow.DataBoundItem as Carriage_Row;
			}
			
			// Plan is enabled only when the current grid row is a carriage with a vehicle
			// assigned. OnPlanClick relies on this and does not check the vehicle itself.
			Form.btnPlan.Enabled=(carriageRow!=null)&&!CompareFunctions.NullOrDbNull(carriageRow.VHC_ID);
		}
		#endregion
		#region OnPlanClick
		
		/// <summary>
		/// EventHandler attached to the "btnPlan" object (ButtonItem.Click).
		/// </summary>
		void OnPlanClick(object sender, EventArgs e)
		{
			Carriage_Row carriageRow=null;
			if(Form.dgvCarriages.CurrentRow!=null)
			{
				carriageRow=Form.dgvCarriages.CurrentRow.DataBoundItem as Carriage_Row;
			}
			if(carriageRow!=null)
			{
				// Pending and Checked carriages move the timeline to the forecast departure,
				// Delivered and Sent ones to the real departure, and any other status throws.
				switch((PackageStatus)carriageRow.CAR_STA_Int)
				{
					case PackageStatus.Pending:
					case PackageStatus.Checked:
						Form.timeLineViewToolBar1.SelectedDate=carriageRow.CAR_DEP_FCAST.ToDateTime(true);
						break;
						
					case PackageStatus.Delivered:
					case PackageStatus.Sent:
						Form.timeLineViewToolBar1.SelectedDate=carriageRow.CAR_DEP_REAL.ToDateTime(true);
						break;
					default:
						throw new InvalidOperationException();
				}
			}
		}
		#endregion
		#region tsBtnPrint_Click
		
		/// <summary>
		/// EventHandler attached to the "tsBtnPrint" object (ButtonItem.Click).
		/// </summary>
		void tsBtnPrint_Click(object sender, EventArgs e)
		{
			// The schedule view itself is the printable source. The preview manager is disposed
			// once its dialog closes.
			using(var frm=new FormPrintPreviewManager())
			{
				frm.Printable = ((IPrintable)Form.scheduleView);
				
				frm.Load();
				frm.ShowDialog();
			}
		}
		#endregion
		}
}
