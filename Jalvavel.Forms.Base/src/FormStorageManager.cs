/*
 * Drives a storage editing form. It loads one storage row, that storage's locations and the
 * company's default location, and registers all three tables with SpDatabase so they are saved
 * together. Each location is shown as a tab whose Tag is its Location_Row.
 * ConfigForLocationCurrent keeps the bsLocation binding, the tab strip and the
 * bradavanLocationName list in step, and tab changes, removal, cancel and reload all go through
 * it. When the palletization module is present, a slot grid is filled through the LoadDataAuto
 * events. Deleting the storage or its locations first clears the slot rows' references to them.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Validator;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Location;
using NormeLin.Base.Lock;
using NormeLin.Base.Slot;
using NormeLin.Base.SlotView;
using NormeLin.Base.Storage;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using Jalvavel.Forms.Base.Properties;

namespace Jalvavel.Forms.Base
{
	// 143's namespace Jalvavel.Resources takes the plain name Resources; the grid columns are 038's (111 holds another SP_DataGridViewColumn).
	using Resources = Jalvavel.Forms.Base.Properties.Resources;
	using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;

	/// <summary>
	/// Manages one storage record and its locations. The base class drives the New/Open,
	/// AfterOpenAndNew, BeforeSave, AfterSave, Cancel and Delete overrides, and the event handlers
	/// below keep the location tabs and the slot grid in step with the bound rows.
	/// </summary>
	public class FormStorageManager : FormStandardManager<FormStorage>
	{
		/// <summary>
		/// Names of every location except the one currently bound to the editor. The custom
		/// validator rejects any name found here, so two tabs can't share a name while the bound
		/// row can keep its own.
		/// </summary>
		private List<string> bradavanLocationName = new List<string>();
		/// <summary>
		/// Holds the single storage row being edited; storageRow is that row and is what bsStorage
		/// binds to.
		/// </summary>
		private Storage_Table storageTable;
		private Storage_Row storageRow;
		private Location_Table prefLocationTable;
		private Location_Table locationTable;
		/// <summary>
		/// Set only when the slot grid finishes loading; it holds the table that was handed to the
		/// grid.
		/// </summary>
		private SlotView_Table slotTable;
		/// <summary>
		/// Set in AfterOpenAndNew from the module manager. It decides whether the slot grid is
		/// loaded, reloaded after save and shown for a selected location.
		/// </summary>
		private bool CanUsePalletization = false;

		public FormStorageManager() 
		{
			ChampObligatoire(Form.tbStrNam);
            LockStandard = new LockStandard(this.Name, Resources.StorageLock);
			Form.btnRemoveLocation.Validator = Form.customValidator1;
			Form.tbmMaxLength.SP_Unite = Param.Unite;
            // Takes the limit from the table constant, so a typed location name always fits the
            // column.
            Form.tbNamLocation.MaxLength = Location_Table.LOC_NAM_MAX_LENGTH;

			// The constructor runs once per manager instance, so the grid columns are added once,
			// not on each open.
			this.CreateGridSlot();
		}

		#region Overrides
		/// <summary>
		/// key1 is the company id and goes through Convert.ToInt32, so a non-numeric key throws. Id
		/// -1 is passed to get a table on which to build the new row.
		/// </summary>
		protected override void New(string key1, string nom)
		{
			storageTable = Storage_Factory.GetById(-1);
            storageRow = new Storage_Row(storageTable.GetTable());

			//troncado do nome da página
			if(nom != null && nom.Length > 31)
				nom = nom.Substring(0,31);

			storageRow.STR_NAM = nom;
            storageRow.CPY_ID = Convert.ToInt32(key1);
			storageTable.NewRow(storageRow);
		}
		/// <summary>
		/// key2 is the storage id. The GetFirst cast expects the lookup to return a row, and its
		/// STR_ID becomes the lock key.
		/// </summary>
		protected override void Open(string key1, string key2)
		{
			storageTable = Storage_Factory.GetById(Convert.ToInt32(key2));
			storageRow = (Storage_Row)storageTable.GetFirst();

			LockStandard.Key = LockKey.Key(storageRow.STR_ID.ToString());
			// Binding to the type rather than to a row leaves the location editor empty until a
			// tab is selected.
			Form.bsLocation.DataSource = typeof(Location_Row);
		}
		/// <summary>
		/// Runs after both New and Open. It binds the storage and suspends slot binding until the
		/// grid load completes. It then loads the location tables, registers them and builds the
		/// tabs, and only after that loads the grid.
		/// </summary>
		protected override void AfterOpenAndNew()
		{
            CanUsePalletization = ModuleManager.Manager.HaveModule(Features.Palletization);

			//Stock: tell form to update from given Data table.
			Form.bsStorage.DataSource = storageRow;

			//Slot: Esconde os dados durante o carregamento
			this.Form.bsSlotView.SuspendBinding();

			locationTable = Location_Factory.GetForStorage(storageRow.STR_ID.ToInt32());

			//Recupera o local padrão da empresa
			prefLocationTable = Location_Factory.GetDefaultForCompany(Convert.ToInt32(Form.ecCle0.ValeurCle));

			// Registering the tables makes a save include their pending changes.
			SpDatabase.Add(storageTable);
			SpDatabase.Add(locationTable);
			SpDatabase.Add(prefLocationTable);
			SpDatabase.AddDependency(locationTable, new [] { Location_Table.Description.Fields.LOC_ID }, storageTable, new [] { Location_Table.Description.Fields.LOC_ID }, "");

			//valores padrão dos campos de texto para se adequar a máscara
			Form.tbStrNam.MaxLength = 31;

			//cria um título para o aviso "Padrão?"
			Form.lblIsDefault.Text = string.Format(Traduction.TradWord("Set as default for {0}:"), Form.ecCle0.Text.ToTrim());

			// Must come after locationTable is loaded, because the tabs are built by iterating it.
			LoadTabsLocation();

			if(CanUsePalletization)
				Form.dgvStorageSlot.LoadDataAuto();
			else
				Form.dgvStorageSlot.Visible = false;
		}

		/// <summary>
		/// Each subscription here has a matching removal in UnhandleEvents. Removing with a new
		/// delegate instance works because delegates compare equal on target and method.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();

			//controle do combo de empresa para manter somente as que o usuário faz parte do grupo
			Form.ecCle0.Enter += new EventHandler(ecCle0_Enter);
			Form.ecCle1.Enter += new EventHandler(ecCle1_Enter);

			//Adicionar nova localidade
			Form.btnAddLocation.Click += new EventHandler(btnAddLocation_Click);
			Form.btnPreviousLocation.Click += new EventHandler(btnPreviousLocation_Click);
			Form.btnNextLocation.Click += new EventHandler(btnNextLocation_Click);
			Form.btnRemoveLocation.Click += new EventHandler(btnRemoveLocation_Click);
			// Changing runs validation and can veto the switch; Changed then rebinds the editor to
			// the new tab's row.
			Form.tabStripLocation.SelectedTabChanging += new EventHandler<SuperTabStripSelectedTabChangingEventArgs>(tabCtrlLocation_SelectedIndexChanging);
			Form.tabStripLocation.SelectedTabChanged += new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(tabCtrlLocation_SelectedIndexChanged);
			Form.customValidator1.ValidateValue += new ValidateValueEventHandler(customValidator1_ValidateValue);

			//Slot
			Form.btnSetAsDefault.Click += new EventHandler(btnSetAsDefault_Click);
			Form.dgvStorageSlot.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(gridStorageSlot_BeginLoadDataAuto);
			Form.dgvStorageSlot.LoadingDataAuto += new LoadingDataAutoEventHandler(gridStorageSlot_LoadingDataAuto);
			Form.dgvStorageSlot.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(gridStorageSlot_LoadDataAutoCompleted);
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			// Mirrors HandleEvents; any handler added there must also be removed here, or it fires
			// twice after a re-subscribe.
			Form.ecCle0.Enter -= new EventHandler(ecCle0_Enter);
			Form.ecCle1.Enter -= new EventHandler(ecCle1_Enter);

			Form.btnAddLocation.Click -= new EventHandler(btnAddLocation_Click);
			Form.btnPreviousLocation.Click -= new EventHandler(btnPreviousLocation_Click);
			Form.btnNextLocation.Click -= new EventHandler(btnNextLocation_Click);
			Form.btnRemoveLocation.Click -= new EventHandler(btnRemoveLocation_Click);
			Form.tabStripLocation.SelectedTabChanging -= new EventHandler<SuperTabStripSelectedTabChangingEventArgs>(tabCtrlLocation_SelectedIndexChanging);
			Form.tabStripLocation.SelectedTabChanged -= new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(tabCtrlLocation_SelectedIndexChanged);
			Form.customValidator1.ValidateValue -= new ValidateValueEventHandler(customValidator1_ValidateValue);

			Form.btnSetAsDefault.Click -= new EventHandler(btnSetAsDefault_Click);
			Form.dgvStorageSlot.LoadingDataAuto -= new LoadingDataAutoEventHandler(gridStorageSlot_LoadingDataAuto);
			Form.dgvStorageSlot.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(gridStorageSlot_LoadDataAutoCompleted);
			Form.dgvStorageSlot.BeginLoadDataAuto -= new BeginLoadDataAutoEventHandler(gridStorageSlot_BeginLoadDataAuto);
		}

		/// <summary>
		/// Detaches slots before the storage row goes. Every slot row of this storage gets LOC_ID
		/// and STR_ID set to DBNull. The slot table is registered with SpDatabase so those edits
		/// are saved with the deletion. Then the locations, and finally the current storage row,
		/// are deleted.
		/// </summary>
		protected override void Delete(System.ComponentModel.CancelEventArgs e)
		{
			Slot_Table slotTable = Slot_Factory.GetByStorage(storageRow.STR_ID.ToInt32(), false);
			if(slotTable != null)
			{
				//antes que apague o registro do storage... nós temos que disassociar o storage da série
				SpDatabase.Add(slotTable);

				if(slotTable.Count > 0)
				{
					foreach(Slot_Row slotRow in slotTable)
					{
						slotRow.LOC_ID = DBNull.Value;
						slotRow.STR_ID = DBNull.Value;
					}
				}
			}

			this.locationTable.Delete(false);
			this.storageTable.DeleteRowCourant();
		}

		protected override void FormVisible()
		{
			Form.tbStrNam.Focus();
		}

		/// <summary>
		/// A new storage has its STR_ID only after the save, so the lock key is set here during
		/// creation. The grid is reloaded so new slots appear.
		/// </summary>
		protected override void AfterSave()
		{
			if(bEnCreation)
				LockStandard.Key = LockKey.Key(storageRow.STR_ID.ToString());
			
			//stock: refresh grid taking consideration to new row(s)
			if(CanUsePalletization)
				Form.dgvStorageSlot.LoadDataAuto();
		}

		protected override void BeforeCancel()
		{
			base.BeforeCancel();

			// Unbinds the current location first, so its PropertyChanged handler is removed before
			// rows revert.
			this.ConfigForLocationCurrent(null);
		}

		/// <summary>
		/// If the storage row is Detached, bsStorage is rebound to the table's first row. The tabs
		/// are rebuilt because location rows may have reverted or vanished.
		/// </summary>
		protected override void Cancel()
		{
            if(this.storageRow.State == DataRowState.Detached)
            {
                this.storageRow = (Storage_Row)this.storageTable.GetFirst();
                Form.bsStorage.DataSource = this.storageRow;
            }

			this.LoadTabsLocation();
		}

		protected override void BeforeCancelNew()
		{
			base.BeforeCancelNew();

			//Limpa validações pendentes do validador de tabulação.
			Form.superValidator1.ClearFailedValidations();
		}

		/// <summary>
		/// Runs only when the base did not cancel. It collects locations marked Deleted and loads
		/// this storage's slots. For each deleted location it clears LOC_ID on the first slot row
		/// that GetFirst returns under that location's filter.
		/// </summary>
		protected override void BeforeSave(System.ComponentModel.CancelEventArgs e) 
		{
			base.BeforeSave(e);
			if(e.Cancel == false)
			{
				DataRow[] rows = locationTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);
				if(rows.Length > 0)
				{
					Slot_Table tt = Slot_Factory.GetByStorage(storageRow.STR_ID.ToInt32(), true);
					if(tt != null && tt.Count > 0)
					{
						SpDatabase.Add(tt);

						foreach(DataRow row in rows)
						{
							// A Deleted row's Current values can't be read in ADO.NET, so the
							// Original version supplies its id. For an original id of 12, the
							// filter is the LOC_ID field name followed by " = 12".
							tt.Filter = Location_Table.Description.Fields.LOC_ID + " = " + row[Location_Table.Description.Fields.LOC_ID, DataRowVersion.Original].ToString();
							Slot_Row slFirst = tt.GetFirst() as Slot_Row;
							if(slFirst != null)
							{
								slFirst.LOC_ID = DBNull.Value;
							}
						}
					}
				}
			}
		}
		#endregion

		#region EventHandler

		#region Padrões

		/// <summary>
		/// The query is reassigned on each entry, so the list reflects the current user's companies
		/// every time.
		/// </summary>
		private void ecCle0_Enter(object sender, EventArgs e) 
		{
			Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
		}

		private void ecCle1_Enter(object sender, EventArgs e) 
		{
			// Restricts the storage list to the company chosen in ecCle0, whose key must convert
			// to an integer.
			Form.ecCle1.Requete = Storage_Factory.RequestStorageForCompany(Convert.ToInt32(Form.ecCle0.ValeurCle));
		}
		#endregion

		#region Locations / Localidades

		/// <summary>
		/// Does nothing while the bound location still has an empty name, so blank tabs can't pile
		/// up. Otherwise it creates a row for this storage and appends its tab. Selecting the new
		/// tab triggers validation and rebinding, and then focus moves to the name box.
		/// </summary>
		private void btnAddLocation_Click(object sender, EventArgs e) 
		{
			Location_Row row = Form.bsLocation.DataSource as Location_Row;
			if(row != null && row.LOC_NAM.ToString() == string.Empty)
				return;

			row = new Location_Row(locationTable.GetTable());
			row.STR_ID = storageRow.STR_ID;
			locationTable.NewRow(row);
			Form.tabStripLocation.Tabs.Add(Add(row));
			Form.tabStripLocation.SelectedTabIndex = Form.tabStripLocation.Tabs.Count - 1;
			Form.tbNamLocation.Focus();
		}

		private void btnPreviousLocation_Click(object sender, EventArgs e) 
		{
			// The Enabled state is kept by tabCtrlLocation_SelectedIndexChanged, so this stops at
			// the first tab.
			if(this.Form.btnPreviousLocation.Enabled == true)
				Form.tabStripLocation.SelectPreviousTab();
		}

		private void btnNextLocation_Click(object sender, EventArgs e) 
		{
			if(Form.btnNextLocation.Enabled == true)
				Form.tabStripLocation.SelectNextTab();
		}

		/// <summary>
		/// Marks the selected tab's row deleted and removes it from the table. It then unbinds the
		/// row before its tab is removed, so the PropertyChanged handler is detached. A row that is
		/// now Deleted or Detached doesn't get its name put back into bradavanLocationName.
		/// </summary>
		private void btnRemoveLocation_Click(object sender, EventArgs e) 
		{
			if(Form.tabStripLocation.Tabs.Count > 0 && Form.tabStripLocation.SelectedTab != null)
			{
				Location_Row row = Form.tabStripLocation.SelectedTab.Tag as Location_Row;
				if(row != null)
				{
					row.bDelete();
					locationTable.Remove(row);
					ConfigForLocationCurrent(null);
					Form.tabStripLocation.Tabs.Remove(Form.tabStripLocation.SelectedTab);

					if(Form.tabStripLocation.Tabs.Count == 0)
					{
						//clear form contents
						ConfigForLocationCurrent(null);
					}
				}
			}
		}

		private void tabCtrlLocation_SelectedIndexChanging(object sender, SuperTabStripSelectedTabChangingEventArgs e)
		{
			// A failed validation cancels the switch, so the user stays on the tab with the bad
			// name.
			e.Cancel = !Form.superValidator1.Validate(); //do not switch to next tab if current tab is invalid
		}

		private void tabCtrlLocation_SelectedIndexChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e) 
		{
			if(e.NewValue != null)
				ConfigForLocationCurrent(e.NewValue.Tag);
			else
				ConfigForLocationCurrent(null);

			// With 3 tabs and index 2, Next is disabled (2 < 2 is false) and Previous is enabled
			// (2 > 0). With no selection, index -1 disables both.
			Form.btnNextLocation.Enabled = Form.tabStripLocation.SelectedTabIndex < Form.tabStripLocation.Tabs.Count - 1;
			Form.btnPreviousLocation.Enabled = Form.tabStripLocation.SelectedTabIndex > 0;
		}

		//Valida tabulações de acordo com os validadores dos campos.
		private void customValidator1_ValidateValue(object sender, ValidateValueEventArgs e) 
		{
			// Fails on empty text, or when the text matches another location's name. List.IndexOf
			// compares strings ordinally, so "Dock A" and "dock a" both pass.
			if (e.ControlToValidate.Text == string.Empty) 
			{
				e.IsValid = false;
				this.Form.customValidator1.ErrorMessage = Traduction.TradWord("This field cannot be empty !");
			} 
			else if(this.bradavanLocationName.IndexOf(e.ControlToValidate.Text) > -1) 
			{
				e.IsValid = false;
				this.Form.customValidator1.ErrorMessage = Traduction.TradWord("This location name already exists!");
			} 
			else	
				e.IsValid = true;
		}

		#endregion

		#region Slot

		private void gridStorageSlot_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
		{
			// Disabled while loading and re-enabled in LoadDataAutoCompleted.
			this.Form.dgvStorageSlot.Enabled = false;
		}

		private void gridStorageSlot_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
		{
			// Supplies the slot view for this storage; the extension is given -1 as its argument.
			e.DataSource = SlotView_Factory.GetByStorage(storageRow.STR_ID.ToInt32(-1));
		}

		private void gridStorageSlot_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			// Keeps the loaded table and resumes the binding that AfterOpenAndNew suspended.
			this.slotTable = e.DataSource as SlotView_Table;
            this.Form.bsSlotView.ResumeBinding();
            this.Form.dgvStorageSlot.Enabled = true;
		}

		/// <summary>
		/// Finds the current default among this storage's locations, or else the company default if
		/// it is flagged. When either exists the user must confirm, and confirming on the company
		/// default clears that flag. With no default anywhere, ask stays true and no dialog is
		/// shown.
		/// </summary>
		private void btnSetAsDefault_Click(object sender, EventArgs e) 
		{
			if(this.Form.tabStripLocation.Tabs.Count > 0)
			{
				SuperTabItem tabItem = (SuperTabItem)this.Form.tabStripLocation.SelectedTab;
				Location_Row locationRow = (tabItem == null ? null : tabItem.Tag) as Location_Row;
				if(locationRow != null)
				{
					Location_Row locationRowDefaultOld = this.locationTable.FirstOrDefault(x => x.LOC_DEFAULT.ToBoolean(false)); 
					Location_Row locationRowDefaultNew = this.prefLocationTable == null ? null : this.prefLocationTable.GetFirst();
					
					bool ask = true;
					if (locationRowDefaultOld != null) 
						ask = AskUpdateSlotForChangeLocation(locationRowDefaultOld, locationRow);
					else if (locationRowDefaultNew != null)
					{
						if (locationRowDefaultNew.LOC_DEFAULT.ToBoolean(false))
						{
							ask = AskUpdateSlotForChangeLocation(locationRowDefaultNew, locationRow);
							if (ask)
								locationRowDefaultNew.LOC_DEFAULT = 0;
						}
					}

					if (ask)
					{
						// Sets LOC_DEFAULT to 1 on exactly the rows whose LOC_ID matches the
						// selected row and 0 on all others. The tabs are then refreshed, so their
						// tooltips and icons show the new default.
						foreach(Location_Row row in (SortableBindingList<Location_Row>)this.locationTable)
						{
							if(row.LOC_ID.ToInt32() == locationRow.LOC_ID.ToInt32())
								row.LOC_DEFAULT = 1;
							else
								row.LOC_DEFAULT = 0;
						}
						foreach(BaseItem baseItem in this.Form.tabStripLocation.Tabs)
							ConfigForLocationItem(baseItem);
					}

					// Runs even when the user declines, so the indicator matches the selected
					// tab's current flag.
					ConfigForLocationItemImage();
				}
			}
		}
		#endregion

		#endregion

		#region Métodos

		/// <summary>
		/// Unbinds the previously edited location and binds the one in locationTag, or nothing when
		/// it is null. The names in bradavanLocationName are everything except the bound row, so the
		/// validator can reject duplicates without flagging the row's own name. The row being left
		/// is added back only while tabs are enabled and it is still live. The newly bound row's
		/// name is removed. Call this before a tab is removed or replaced so the old row's
		/// PropertyChanged handler is detached.
		/// </summary>
		private void ConfigForLocationCurrent(object locationTag)
		{
			bool bEnabledVisible = false;
			Location_Row row = this.Form.bsLocation.DataSource as Location_Row;
			if (row != null) 
			{
				// LoadTabsLocation disables the strip while clearing, so tab events fired by that
				// clearing can't put a name back into the list it just emptied.
				if(Form.tabStripLocation.Enabled == true)
				{
					row.PropertyChanged -= new PropertyChangedEventHandler(locationRow_PropertyChanged);
					if(row.State != DataRowState.Deleted && row.State != DataRowState.Detached)
						bradavanLocationName.Add(row.LOC_NAM.ToString());
				}
			}

			if(locationTag == null || Form.tabStripLocation.Enabled == false)
			{
				this.Form.bsLocation.DataSource = typeof(Location_Row);
			}
			else
			{
				row = locationTag as Location_Row;
				if(row != null)
				{
					bradavanLocationName.Remove(row.LOC_NAM.ToString());
					row.PropertyChanged += new PropertyChangedEventHandler(locationRow_PropertyChanged);
					this.Form.bsLocation.DataSource = row;
					bEnabledVisible = true;
				}
				else
				{
					this.Form.bsLocation.DataSource = typeof(Location_Row);
				}
			}

			// Clears failure marks left by the previous row, so they don't appear against the new
			// one.
			this.Form.superValidator1.ClearFailedValidations();
			this.Form.customValidator1.Enabled = bEnabledVisible;
			this.Form.lblNamLocation.Visible = bEnabledVisible;
			this.Form.tbNamLocation.Visible = bEnabledVisible;

			if (bEnabledVisible && row != null)
			{
				// The slot grid is shown only for a bound location, and only when palletization is
				// available.
				this.Form.dgvStorageSlot.Visible = CanUsePalletization;
				this.Form.bsSlotView.Filter = string.Format("{0} = {1} OR {0} is NULL", row.LOC_ID, this.storageRow.STR_ID);
			}
			else
			{
				this.Form.dgvStorageSlot.Visible = false;
			}

			ConfigForLocationItemImage();
		}

		/// <summary>
		/// Only the bound row carries this handler, and that row is the selected tab's Tag. Editing
		/// its name therefore renames the selected tab and its tooltip.
		/// </summary>
		private void locationRow_PropertyChanged(object sender, PropertyChangedEventArgs e) 
		{
			if(e.PropertyName == Location_Table.Description.Fields.LOC_NAM)	
			{
				this.Form.tabStripLocation.SelectedTab.Text = ((Location_Row)this.Form.tabStripLocation.SelectedTab.Tag).LOC_NAM.ToString();
				this.Form.tabStripLocation.SelectedTab.Tooltip = this.Form.tabStripLocation.SelectedTab.Text;
			}
		}

		#region Base
		/// <summary>
		/// Adds three columns bound by dataset-qualified paths. The slot number column fills the
		/// remaining width.
		/// </summary>
		private void CreateGridSlot()
		{
			DataGridViewColumn columnState = SP_DataGridViewColumn.AddTextBoxColumn(SlotState_Table.DataSet_Name + ".SST_ID", "Int.", true);
			columnState.HeaderText = Traduction.TradWord("Slot State");
			this.Form.dgvStorageSlot.Columns.Add(columnState);

			DataGridViewColumn columnProdState = SP_DataGridViewColumn.AddTextBoxColumn(ProductState_Table.DataSet_Name + ".PRS_ID", "Int.", true);
			columnProdState.HeaderText = Traduction.TradWord("Industrial Process State");
			this.Form.dgvStorageSlot.Columns.Add(columnProdState);

			DataGridViewColumn columnSerNam = SP_DataGridViewColumn.AddTextBoxColumn(Slot_Table.DataSet_Name + ".SOT_ID", "Int.", true);
			columnSerNam.HeaderText = Traduction.TradWord("Slot N°.");
			columnSerNam.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.Form.dgvStorageSlot.Columns.Add(columnSerNam);
		}

		/// <summary>
		/// Rebuilds all tabs. It unbinds first while the strip is still enabled, then empties the
		/// name list and disables the strip, so the deselection and Clear don't rebind or re-add
		/// names. After it finishes every name is in the list and no row is bound, until a selected
		/// tab removes its own name.
		/// </summary>
		private void LoadTabsLocation()
		{
			this.ConfigForLocationCurrent(null);
			this.bradavanLocationName.Clear();
			this.Form.tabStripLocation.Enabled = false;

			//colocar o form para só atualizar depois que finalizar
			this.Form.tabStripLocation.SuspendLayout();
			
			//deixar a página invisivel
			this.Form.tabStripLocation.SelectedTabIndex = -1;
			
			this.Form.tabStripLocation.Tabs.Clear();
			this.Form.tabStripLocation.RecalcLayout();
			this.Form.tabStripLocation.Enabled = true;

			foreach(Location_Row row in (SortableBindingList<Location_Row>)locationTable)
			{
				bradavanLocationName.Add(row.LOC_NAM.ToString());
				Form.tabStripLocation.Tabs.Add(Add(row));
			}
			//retomar as atualizações do form 
			this.Form.tabStripLocation.ResumeLayout();
		}

		/// <summary>
		/// Builds a tab from a row, using the trimmed name as text and tooltip. The row is kept in
		/// Tag, where every other method reads it.
		/// </summary>
		private SuperTabItem Add(Location_Row locationRow)
		{ 
			string locationName = locationRow.LOC_NAM.ToString().Trim();
			SuperTabItem item = new SuperTabItem();
			item.Text = locationName;
			item.Tooltip = locationName;
			item.Tag = locationRow;
			ConfigForLocationItem(item);
			return item;
		}

		/// <summary>
		/// A default location's tooltip gets the lblIsDefault text appended, as in "Main - Set as
		/// default for X:", and it gets the pbIsDefault image as an icon. Other locations get the
		/// plain name and no icon.
		/// </summary>
		private void ConfigForLocationItem(BaseItem baseItem)
		{
			SuperTabItem stripTabItem = baseItem as SuperTabItem;
			if(stripTabItem != null) 
			{
				//coloca a palavra "Padrão" no tooltip
				Location_Row locationRow = stripTabItem.Tag as Location_Row;
				if(locationRow != null) 
				{
					bool locationDefault = locationRow.LOC_DEFAULT.ToBoolean(false);
					string textDefault = locationDefault ? " - " + this.Form.lblIsDefault.Text : "";
					stripTabItem.Tooltip = stripTabItem.Text + textDefault;
					stripTabItem.Icon = locationDefault ? this.Form.pbIsDefault.Image.ConvertToIco() : null;
				}
			}

		}

		/// <summary>
		/// For the selected row it shows either the default indicator (image and label) or the
		/// set-as-default button. When there is no tab, or the tab has no row, all three are
		/// hidden.
		/// </summary>
		private void ConfigForLocationItemImage()
		{
			if(Form.tabStripLocation.Tabs.Count > 0)
			{
				SuperTabItem superTabItem = (SuperTabItem)this.Form.tabStripLocation.SelectedTab;
				Location_Row locationRow = (superTabItem == null ? null : superTabItem.Tag) as Location_Row;
				if(locationRow != null)
				{
					bool locationDefault = locationRow.LOC_DEFAULT.ToBoolean(false);

					this.Form.pbIsDefault.Visible = locationDefault;
					this.Form.lblIsDefault.Visible = locationDefault;
					this.Form.btnSetAsDefault.Visible = !locationDefault;
					return;
				}
			}

			this.Form.pbIsDefault.Visible = false;
			this.Form.lblIsDefault.Visible = false;
			this.Form.btnSetAsDefault.Visible = false;
		}

		/// <summary>
		/// Fills the translated question with the old location name, the old row's storage name (or
		/// this storage's name when that is empty), the new name, the storage name and the company
		/// text. It returns true only when the user answers Yes.
		/// </summary>
		private bool AskUpdateSlotForChangeLocation(Location_Row locationRowDefaultOld, Location_Row locationRowNew)
		{
			string format = Traduction.TradWord("Are you sure you want to change (from '{0}' to '{1}') default location of '{2}' ({3}) series of '{4}' facility? \r\n" +
			"Do you want to change the location of series' slots too?  \r\n\r\n" +
			"Even if you answer 'Yes', only ownership properties (Recipient, Company) of the locations \r\n" +
			"will be changed, slot data will NOT be changed (ex. the slot will still be in a correspondent location). \r\n\r\n" +
			"If you answer 'No', this change will still be saved and the location of slots that belong to this series won't be visible in their current company until you change them manually.");

			string question = string.Format(format,
				locationRowDefaultOld.LOC_NAM.ToTrim(),
				(locationRowDefaultOld.STR_NAM.ToTrimNullable() ?? this.storageRow.STR_NAM), 
				locationRowNew.LOC_NAM.ToTrim(),
				this.storageRow.STR_NAM, this.Form.ecCle0.Text.ToTrim());
			
			string title = Traduction.TradWord("Update Storage Slot Location");

			return ElnoRa.MessageBox.Show(question, title, SP_Message_Image.Question, MessageBoxButtons.YesNo) == DialogResult.Yes;
		}
		#endregion

		#endregion
	}
}
