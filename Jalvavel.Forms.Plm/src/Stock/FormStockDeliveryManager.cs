/*
 * Runs the screen for recording a stock delivery against one order: a header (number, date,
 * storage, location, employee, project, comment) bound to a delivery view model, and a grid of
 * order lines where received quantities, locations, units and trackings are entered. A grid reload
 * fetches the order, builds line view models and preselects deliverable lines on the company's
 * default location; list and property change handlers then keep the apply button, project quantity
 * split and tracking dialogs in step. BeforeSave validates, asks for confirmation and opens a
 * serializable transaction whose propagation token is passed to the delivery save and to each
 * document upload. The final task commits only when every upload succeeded, and AfterSave locks
 * the screen and chains the tracking certification and label dialogs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Documents;
using ElnoRa.SelectTextBox;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex;
using ZalneBex.Base;
using ZalneBex.Enums.Documents;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using DevComponents.DotNetBar;
using Jalvavel.Forms;
using System.Collections;
using System.Transactions;
using ZalneBex.Documents;

namespace Jalvavel.Forms.Plm.Stock
{
	public class FormStockDeliveryManager : FormStandardForApiManager<FormStockDelivery>
	{
		/// <summary>
		/// Header view model bound to the form's top controls; it is created in New and its
		/// PropertyChanged drives the apply and save button state.
		/// </summary>
		private DeliveryViewModel dto;

		/// <summary>
		/// Line view models of the grid, replaced on each grid load; nothing is attached to its
		/// ListChanged between the start and the end of a load.
		/// </summary>
		private DeliveryDetailViewModelList detailVmList;

		/// <summary>
		/// Order, settings and API callers handed over by the internal constructor; most methods
		/// read it without a null check.
		/// </summary>
		private StockDeliveryContext context;

		/// <summary>
		/// Set by BeforeCancel; once set, a grid reload that already has lines does not fetch the
		/// order again, and nothing in this class clears it.
		/// </summary>
		private bool _checkForPackageAfterCancel;

		/// <summary>
		/// Built in AfterSave from the saved trackings and reused by the tracking labels button,
		/// which stays disabled until then.
		/// </summary>
		private StockCertificateContext certifyContext;

		/// <summary>
		/// Line whose tracking dialog is open; while it is set, UpdateStyleAndTrackings ignores
		/// further calls, and the dialog's SpDisposing handler clears it.
		/// </summary>
		private DeliveryDetailViewModel style;

		// Documents
		private List<ZalneBex.Documents.DocumentDto> Documents;
		/// <summary>
		/// Documents as returned by SaveDelivery; the final task matches each local document to one
		/// of these by Guid to get the id to upload to.
		/// </summary>
		private List<ZalneBex.Documents.DocumentDto> _uploadedDocumentList;
		/// <summary>
		/// Makes the documents tab load its list only the first time it is shown.
		/// </summary>
		private bool _documentsLoaded;

		// Transaction
		TransactionScope transactionScope;
		/// <summary>
		/// Propagation token of the transaction opened in BeforeSave; it is sent with the save and
		/// with every upload so they run in that transaction, and it is cleared in BeforeSave and
		/// AfterSave.
		/// </summary>
		byte[] propagationToken;

		public FormStockDeliveryManager()
		{
			// Sets up the controls: delivery number limited to 15 characters with HTML special
			// characters forbidden, a date picker showing both date and time in the culture's
			// short patterns, and the apply and tracking label buttons disabled until there is
			// something to act on.
			base.ChampObligatoire(base.Form.tbxDeliveryNumber, base.Form.dtiDate);
			base.Form.btnApply.Enabled = false;
			base.Form.tbxDeliveryNumber.ForbiddenChar = Jalvavel.Processes.Constants.HtmlSpecialChars;
			base.Form.tbxDeliveryNumber.MaxLength = 15;
			base.Form.dtiDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
			base.Form.dtiDate.CustomFormat = string.Format("{0} {1}", ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern, ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortTimePattern);
			base.Form.dtiDate.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
			base.Form.dtiDate.CausesValidation = true;
			base.Form.btnSelect.Visible = true;
			base.Form.btnInvert.Visible = true;
			base.Form.btnUnSelect.Visible = true;
			base.DisableBtnDelete = true;
			SetBtnTrackingLabelEnabled(enabled: false);
			base.Form.tsGeneral.SelectedTab = base.Form.tiGeneral;
			SetFirstControl(base.Form.tbxDeliveryNumber);
			base.Form.dlcDocuments.DocumentOrigin = DocumentOrigins.Delivery;
		}

		/// <summary>
		/// Takes the delivery context and fixes the first key to the order number. The second key
		/// is the known delivery number, or the placeholder "Automatique" when an auto-number
		/// pattern is set, in which case the server assigns the real number on save.
		/// </summary>
		internal FormStockDeliveryManager(StockDeliveryContext stockDeliveryContext) : this()
		{
			context = stockDeliveryContext;
			// Grid columns depend on the context flags, so they are built as soon as the context
			// is known and before any load.
			InitKit();
			SetCle0(stockDeliveryContext.Order.Number, lockValue: true);
			string cle = string.Empty;
			if (stockDeliveryContext != null && !string.IsNullOrWhiteSpace(stockDeliveryContext.DeliveryNumber))
			{
				cle = stockDeliveryContext.DeliveryNumber;
			}
			else if (stockDeliveryContext?.HasStockDeliveryAutoNumPattern == true)
			{
				cle = "Automatique";
				FermetureSurAutreSaisie = true;
			}
			SetCle1(cle);
			// Without valuation the unit picker and its label are hidden, and the apply button
			// moves left by their combined width to fill the gap; for example a 40 px label and a
			// 120 px picker move it 160 px left.
			if (!context.IsValuationEnabled)
			{
				base.Form.lblUnit.Visible = false;
				base.Form.stbcUnit.Visible = false;
				base.Form.btnApply.Location = new System.Drawing.Point(base.Form.btnApply.Location.X - (base.Form.lblUnit.Size.Width + base.Form.stbcUnit.Size.Width), base.Form.btnApply.Location.Y);
			}
		}

		/// <summary>
		/// Each EntitiesListRequired handler fills one picker from the API when it asks for its
		/// entities and wraps the DTOs in view models.
		/// </summary>
		private void StbcStorage_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
		{
			List<ZalneBex.Base.IStorageDto> list = base.BaseInfoApiCaller.GetStoragesList(base.CpyId);
			e.Entities = StorageViewModelList.ToViewModelObjectList(list);
		}

		private void StbcLocation_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
		{
			// Locations are filtered by the header storage, or requested with -1 when no storage
			// with a positive id is chosen; a Storage change clears this picker's cache so the
			// list is fetched again.
			int idStor = -1;
			if (dto != null && dto.Storage != null && dto.Storage.Id > 0)
			{
				idStor = dto.Storage.Id;
			}
			List<ZalneBex.Base.ILocationDto> list = base.BaseInfoApiCaller.GetLocationsList(base.CpyId, idStor);
			e.Entities = LocationViewModelList.ToViewModelObjectList(list);
		}

		private void StbcEmployee_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
		{
			// Only employees matching the Present filter are offered.
			List<ZalneBex.Base.IEmployeeDto> employeesList = context.StockMgrApiCaller.GetEmployeesList(base.CpyId, null, null, EmployeeFilter.Present);
			e.Entities = EmployeeViewModelList.ToViewModelObjectList(employeesList);
		}

		private void StbcUnit_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
		{
			List<ZalneBex.Base.IUnitDto> activeUnitsList = context.BaseInfoApiCaller.GetActiveUnitsList();
			e.Entities = UnitViewModelList.ToViewModelObjectList(activeUnitsList);
		}

		private void StbcDirectOutputProject_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
		{
			List<ZalneBex.ProjectManager.IProjectDto> activeProjectsList = context.StockMgrApiCaller.GetProjectsList(base.CpyId, ProjectStatusFilter.All);
			e.Entities = ProjectViewModelList.ToViewModelObjectList(activeProjectsList);
		}

		private void InitKit()
		{
			// Column layout follows the stock level mode, valuation, product management and
			// display unit from the context.
			Jalvavel.Forms.Plm.Stock.BuildStockColumns.OrderDetailsForDelivery(base.Form.dgvDetails, context.StockLevelManagement, context.IsValuationEnabled, context.IsProductManagementEnabled, base.Form.ilCheckBoxImages, context.DisplayUnit);
		}

		private bool DataGridView_EnableWaitAnim()
		{
			return base.Form.dgvDetails.EnableWaitAnim;
		}

		/// <summary>
		/// Attaching and detaching are kept in separate methods; attaching is done in
		/// AfterOpenAndNew, after dto exists.
		/// </summary>
		private void dto_ActivatePropertyChanged()
		{
			if (dto != null)
			{
				dto.PropertyChanged += dto_PropertyChanged;
			}
		}

		private void dto_DeActivatePropertyChanged()
		{
			if (dto != null)
			{
				dto.PropertyChanged -= dto_PropertyChanged;
			}
		}

		/// <summary>
		/// Each header property change updates the apply button when it concerns storage or
		/// location, then refreshes the save buttons.
		/// </summary>
		private void dto_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			ActualisationCommandeModifiedStatut(e.PropertyName);
			EnableSaveButtons();
		}

		/// <summary>
		/// Acts only for an empty name or a Storage or Location change. The apply button is enabled
		/// when at least one line is selected and either both header storage and location are set
		/// or, with valuation on, a unit is picked; for example selected lines and a storage
		/// without a location stay disabled unless valuation is on with a unit chosen.
		/// </summary>
		private void ActualisationCommandeModifiedStatut(string propName = null)
		{
			if (propName.ToStringValue() == "" || propName.ToStringValue() == "Storage" || propName.ToStringValue() == "Location")
			{
				if (propName.ToStringValue() == "Storage")
				{
					// The location list depends on the storage, so a storage change drops the
					// cached locations.
					base.Form.stbcLocation.ClearEntitiesCache();
				}
				bool flag = detailVmList?.HasSelected == true;
				bool flag2 = dto.Storage != null && dto.Location != null;
				bool flag3 = context.IsValuationEnabled && base.Form.stbcUnit.SelectedEntity is UnitViewModel;
				base.Form.btnApply.Enabled = (flag && (flag2 || flag3));
			}
		}

		private void ActualisationStatutDynamicCtrls(bool firstLoad = true)
		{
		}

		private void SetBtnTrackingLabelEnabled(bool enabled)
		{
			base.Form.btnTrackingLabels.Enabled = enabled;
		}

		/// <summary>
		/// Supplies the grid's data: normally the order with all its details is fetched again;
		/// after a cancel, with lines already loaded, the order stays null and the list is built by
		/// ToViewModelObjectList from that null order.
		/// </summary>
		private ISortableBindingList GetDataSource()
		{
			IOrderDto order = null;
			if (!_checkForPackageAfterCancel || detailVmList == null)
			{
				OrderDetailExpandMode value = OrderDetailExpandMode.All;
				order = context.StockMgrApiCaller.GetOrder(dto.OrderId, OrderExpandMode.Details, value, null, null, null, null, StockArticleExpandMode.None, null);
			}
			return DeliveryDetailViewModelList.ToViewModelObjectList(dto.OrderId, order, base.Form.dgvDetails.Function, context.IsValuationEnabled, context.DisplayUnit);
		}

		/// <summary>
		/// Opens the modal dialog that splits a line's delivered quantity between its projects; it
		/// is shown in modification-only mode and closes on validation.
		/// </summary>
		private void qtyDispatch_Requested(DeliveryDetailViewModel det)
		{
            using (FormStockDeliveryQuantityDispatchingManager formPurchQtyDispManager = new FormStockDeliveryQuantityDispatchingManager(det, context))
            {
                formPurchQtyDispManager.SetDroits(new Function
                {
                    bCreation = false,
                    bModification = true,
                    bDelete = false
                });
                formPurchQtyDispManager.CreationMode = true;
                formPurchQtyDispManager.DisableBtnNextDbInput = true;
                formPurchQtyDispManager.FermetureSurAutreSaisie = true;
                formPurchQtyDispManager.CloseOnValidate = true;
                formPurchQtyDispManager.Load();
                OpenModalManagedForm(formPurchQtyDispManager, null, false);
            }
		}

		/// <summary>
		/// While the grid shows its wait animation the tab strip and ribbon are disabled; the
		/// change is marshalled through InvokeMethod because grid and document loads call this from
		/// their events.
		/// </summary>
		private void EnableControlsForSave()
		{
			bool enabled = !DataGridView_EnableWaitAnim();
			base.Form.InvokeMethod(delegate
			{
				base.Form.tsGeneral.Enabled = enabled;
				RibbonToolPanel.TabEnabled = enabled;
				ActualisationStatutDynamicCtrls(enabled);
			});
		}

		private void UpdateState()
		{
			// Status text gives the number of rows in the details binding source followed by the
			// translated word.
			SetStateString(string.Format("{0} ligne(s) {1}", base.Form.bsDetails.Count, ValvoNia.Base.Traduction.TradWord("commande")));
		}

		/// <summary>
		/// Opens the detail edit dialog on a separate list holding only the new lines, so lines
		/// coming from the order cannot be edited there. With isNew a blank line is first added to
		/// the main list. The dialog's position changes and deletions are mirrored into the main
		/// list by the two handlers attached here, which are always detached in the finally block.
		/// </summary>
		private void EcDetailsOneAddOrModify(bool isNew)
		{
			BindingSource bindingSource = null;
			DeliveryDetailViewModelList editList = null;
			try
			{
				DeliveryDetailViewModel current = null;
				Function function = new Function(base.Form.dgvDetails.Function);
				// Deletion is allowed in the dialog even when the grid forbids it, because only
				// new lines are shown there.
				function.bDelete = true;
				if (isNew)
				{
					DeliveryDetailViewModel newDetail = new DeliveryDetailViewModel(context.IsValuationEnabled, context.DisplayUnit, false);
					detailVmList.Add(newDetail);
					current = newDetail;
				}
				else
				{
					current = base.Form.bsDetails.Current as DeliveryDetailViewModel;
					// Existing order lines are not opened in the edit dialog; double-clicking them
					// does nothing.
					if (!current.IsNew)
					{
						return;
					}
				}
				bindingSource = new BindingSource();
				DeliveryDetailViewModelList list = new DeliveryDetailViewModelList(dto.OrderId, function, context.DisplayUnit);
				((BindingList<DeliveryDetailViewModel>)(object)list).AllowEdit = true;
				((BindingList<DeliveryDetailViewModel>)(object)list).AllowNew = true;
				((BindingList<DeliveryDetailViewModel>)(object)list).AllowRemove = true;
				editList = list;
				foreach (DeliveryDetailViewModel item in detailVmList.Where((DeliveryDetailViewModel det) => det.IsNew))
				{
					editList.Add(item);
				}
				bindingSource.DataSource = editList;
				if (current != null)
				{
					bindingSource.Position = editList.IndexOf(current);
				}
				bindingSource.CurrentChanged += editBindingSource_CurrentChanged;
				((BindingList<DeliveryDetailViewModel>)(object)editList).ListChanged += editList_ListChanged;
				// Selects the same line in the main grid before the dialog opens.
				base.Form.bsDetails.Position = detailVmList.IndexOf(current);
				using (FormStockDeliveryDetailEditManager formStockDeliveryDetailEditManager = new FormStockDeliveryDetailEditManager(bindingSource, context))
				{
					formStockDeliveryDetailEditManager.SetDroits(function);
					formStockDeliveryDetailEditManager.Load();
					formStockDeliveryDetailEditManager.ShowDialog();
				}
			}
			finally
			{
				if (editList != null)
				{
					((BindingList<DeliveryDetailViewModel>)(object)editList).ListChanged -= editList_ListChanged;
				}
				if (bindingSource != null)
				{
					bindingSource.CurrentChanged -= editBindingSource_CurrentChanged;
				}
			}
		}

		/// <summary>
		/// Derives a paler variant of the system highlight colour by lowering saturation and
		/// raising luminosity by 40 each.
		/// </summary>
		private HSLColor GetLightHighlightColor()
		{
			HSLColor color = new HSLColor(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Highlight));
			color.Saturation = color.Saturation - 40.0;
			color.Luminosity = color.Luminosity + 40.0;
			return color;
		}

		/// <summary>
		/// Copies the header storage and location pickers to every selected line, null included
		/// when a picker is empty; the unit is copied only with valuation on and only when a unit
		/// is picked, so an empty unit picker keeps each line's unit.
		/// </summary>
		private void btnApply_Click(object sender, EventArgs e)
		{
			if (detailVmList.Count > 0)
			{
				foreach (DeliveryDetailViewModel det in detailVmList)
				{
					if (det.Selected)
					{
						det.Storage = base.Form.stbcStorage.SelectedEntity as StorageViewModel;
						det.Location = base.Form.stbcLocation.SelectedEntity as LocationViewModel;
						if (context.IsValuationEnabled)
						{
							UnitViewModel unitViewModel = base.Form.stbcUnit.SelectedEntity as UnitViewModel;
							if (unitViewModel != null)
							{
								det.Unit = unitViewModel;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The selection and quantity buttons act on the whole loaded list and do nothing before
		/// the first load.
		/// </summary>
		private void btnInvert_Click(object sender, EventArgs e)
		{
			if (detailVmList != null)
			{
				detailVmList.InvertAll();
			}
		}

		private void btnUnSelect_Click(object sender, EventArgs e)
		{
			if (detailVmList != null)
			{
				detailVmList.UnselectAll();
			}
		}

		private void btnSelect_Click(object sender, EventArgs e)
		{
			if (detailVmList != null)
			{
				detailVmList.SelectAll();
			}
		}

		private void btnLeftQty_Click(object sender, EventArgs e)
		{
			if (detailVmList != null)
			{
				detailVmList.InputAllLeftQuantities();
			}
		}

		private void btnResetQty_Click(object sender, EventArgs e)
		{
			if (detailVmList != null)
			{
				detailVmList.ResetInputQuantities();
			}
		}

		/// <summary>
		/// Reopens label printing for the trackings certified after the save; the button is enabled
		/// in AfterSave only when a labels report is set.
		/// </summary>
		private void btnTrackingLabels_Click(object sender, EventArgs e)
		{
			using (FormStockPrintTrackingsManager formStockPrintTrackingsManager = new FormStockPrintTrackingsManager(certifyContext))
			{
				formStockPrintTrackingsManager.SetDroits(new Function
				{
					bCreation = true,
					bModification = true,
					bDelete = true
				});
				formStockPrintTrackingsManager.CreationMode = true;
				formStockPrintTrackingsManager.DisableBtnDelete = true;
				formStockPrintTrackingsManager.DisableBtnNextDbInput = true;
				formStockPrintTrackingsManager.FermetureSurAutreSaisie = true;
				formStockPrintTrackingsManager.Load();
				OpenModalManagedForm(formStockPrintTrackingsManager, null, true);
			}
		}

		private void bsDetails_CurrentItemChanged(object sender, EventArgs e)
		{
			EnableControlsForSave();
		}

		private void DgvDetails_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
		{
			// Detaching before the load stops the old list from reacting while the grid is
			// refilled; the handler is attached to the new list once loading ends.
			if (detailVmList != null)
			{
				((BindingList<DeliveryDetailViewModel>)(object)detailVmList).ListChanged -= detailVmList_ListChanged;
			}
			EnableControlsForSave();
		}

		private void DgvDetails_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
		{
			ISortableBindingList dataSource = GetDataSource();
			e.DataSource = dataSource;
		}

		private void dgvDetails_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			// Load errors are only shown; the list is then not replaced, and the state refresh
			// below still runs.
			if (e.Error != null)
			{
				ElnoRa.Data.MessageBox.Show(e.Error);
			}
			else
			{
				detailVmList = (e.DataSource as DeliveryDetailViewModelList);
				if (detailVmList != null && detailVmList.Any())
				{
					// The company's first default location is applied to the header and to every
					// deliverable line, which is also selected. Each line gets its own clones so
					// later edits on one line do not reach the header or another line. No
					// ListChanged handler is attached yet, so these assignments do not trigger
					// quantity or tracking handling.
					ZalneBex.Base.ILocationDto locationDto = context.BaseInfoApiCaller.GetDefaultLocationForCompany(dto.CompanyId)?.FirstOrDefault();
					if (locationDto != null)
					{
						dto.Storage = new StorageViewModel(locationDto.Storage.Clone() as IStorageDto);
						dto.Location = new LocationViewModel((locationDto as ICloneable).Clone() as ILocationDto);
						foreach (DeliveryDetailViewModel item in (SortableBindingList<DeliveryDetailViewModel>)(object)detailVmList)
						{
							if (item.IsDeliverable)
							{
								item.Storage = new StorageViewModel(locationDto.Storage.Clone() as IStorageDto);
								item.Location = new LocationViewModel((locationDto as ICloneable).Clone() as ILocationDto);
								item.Selected = true;
							}
						}
					}
				}
			}
			// Refreshes the current item and then reattaches the list handler, recomputes the
			// controls, the row count and the apply button with an empty property name.
			if (base.Form.bsDetails.DataSource != null)
			{
				base.Form.bsDetails.ResetCurrentItem();
			}
			if (detailVmList != null)
			{
				((BindingList<DeliveryDetailViewModel>)(object)detailVmList).ListChanged += detailVmList_ListChanged;
			}
			EnableControlsForSave();
			UpdateState();
			ActualisationCommandeModifiedStatut(null);
		}

		private void dgvDetails_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
			{
				// Double-clicking the trackings cell while it is in edit opens the tracking dialog
				// directly; any other cell opens the line edit dialog.
				if (base.Form.dgvDetails.EditingControl != null && base.Form.dgvDetails.Columns[e.ColumnIndex].DataPropertyName == "MultipleTrackings")
				{
					UpdateStyleAndTrackings(base.Form.bsDetails.Current as DeliveryDetailViewModel, false);
					return;
				}
				EcDetailsOneAddOrModify(false);
			}
		}

		private void dgvDetails_ClickBtnNew(object sender, EventArgs e)
		{
			EcDetailsOneAddOrModify(true);
		}

		/// <summary>
		/// When a line is deleted in the edit dialog, each new line in the main list that is no
		/// longer in the dialog's list is removed from the main list too. AllowRemove is switched
		/// on for the removal if needed and restored in the finally block, even if a removal
		/// throws.
		/// </summary>
		private void editList_ListChanged(object sender, ListChangedEventArgs e)
		{
			DeliveryDetailViewModelList deliveryDetailViewModelList = sender as DeliveryDetailViewModelList;
			if (e.ListChangedType == ListChangedType.ItemDeleted)
			{
				List<DeliveryDetailViewModel> list = new List<DeliveryDetailViewModel>();
				foreach (DeliveryDetailViewModel item in detailVmList.Where((DeliveryDetailViewModel det) => det.IsNew))
				{
					if (deliveryDetailViewModelList.IndexOf(item) < 0)
					{
						list.Add(item);
					}
				}
				// Nothing is missing from the dialog list, so nothing is removed.
				if (list.Count <= 0)
				{
					return;
				}
				bool allowRemove = ((BindingList<DeliveryDetailViewModel>)(object)detailVmList).AllowRemove;
				try
				{
					if (!allowRemove)
					{
						((BindingList<DeliveryDetailViewModel>)(object)detailVmList).AllowRemove = true;
					}
					foreach (DeliveryDetailViewModel item2 in list)
					{
						detailVmList.Remove(item2);
					}
				}
				finally
				{
					if (!allowRemove)
					{
						((BindingList<DeliveryDetailViewModel>)(object)detailVmList).AllowRemove = false;
					}
				}
			}
		}

		/// <summary>
		/// Follows the dialog's current line in the main grid: a line added in the dialog and not
		/// yet in the main list is appended there first, then the grid moves to it.
		/// </summary>
		private void editBindingSource_CurrentChanged(object sender, EventArgs e)
		{
			DeliveryDetailViewModel deliveryDetailViewModel = (sender as BindingSource).Current as DeliveryDetailViewModel;
			if (deliveryDetailViewModel != null)
			{
				int index = detailVmList.IndexOf(deliveryDetailViewModel);
				if (index < 0)
				{
					detailVmList.Add(deliveryDetailViewModel);
					base.Form.bsDetails.Position = detailVmList.IndexOf(deliveryDetailViewModel);
				}
				else
				{
					base.Form.bsDetails.Position = index;
				}
			}
		}

		/// <summary>
		/// Reacts to a property change on one line: it refreshes the save buttons and apply button,
		/// then handles delivered quantity and trackings changes.
		/// </summary>
		private void detailVmList_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemChanged)
			{
				EnableSaveButtons();
				ActualisationCommandeModifiedStatut(e.PropertyDescriptor.Name);
				if (e.PropertyDescriptor.Name == "DeliveredQuantity")
				{
					DeliveryDetailViewModel deliveryDetailViewModel = detailVmList[e.NewIndex];
					// For a non-direct-output line with quantities to book, the delivered quantity
					// is spread over its projects. For example, with 10 to book, delivering 12
					// sets each project to its own quantity to deliver; delivering 6 opens the
					// split dialog when there are several projects, or puts 6 on the single
					// project.
					if (deliveryDetailViewModel.DeliveredQuantity > 0.0 && deliveryDetailViewModel.QuantityToBook > 0.0 && !deliveryDetailViewModel.IsDirectOutput)
					{
						if (deliveryDetailViewModel.DeliveredQuantity >= deliveryDetailViewModel.QuantityToBook)
						{
							foreach (DeliveryDetailProjectDto deliveryDetailProject2 in deliveryDetailViewModel.ModelObject.DeliveryDetailProjects)
							{
								deliveryDetailProject2.Quantity = deliveryDetailProject2.QuantityToDeliver;
							}
							return;
						}
						DeliveryDetailProjectDtoList deliveryDetailProjects = deliveryDetailViewModel.ModelObject.DeliveryDetailProjects;
						if (deliveryDetailProjects != null && deliveryDetailProjects.Count > 1)
						{
							qtyDispatch_Requested(deliveryDetailViewModel);
							return;
						}
						deliveryDetailViewModel.ModelObject.DeliveryDetailProjects[0].Quantity = deliveryDetailViewModel.DeliveredQuantity;
						return;
					}
					// A zero delivered quantity, or any change on a direct-output line, resets
					// every project quantity to 0 when the line has quantities to book.
					if (deliveryDetailViewModel.QuantityToBook > 0.0)
					{
						foreach (DeliveryDetailProjectDto deliveryDetailProject in deliveryDetailViewModel.ModelObject.DeliveryDetailProjects)
						{
							deliveryDetailProject.Quantity = 0.0;
						}
					}
				}
				else if (e.PropertyDescriptor.Name == "MultipleTrackings")
				{
					UpdateStyleAndTrackings(detailVmList[e.NewIndex], true);
				}
			}
		}

		/// <summary>
		/// Opens the tracking dialog for a line with a positive tracking quantity, unless one is
		/// already open. With forceShowTrackingManager and existing trackings the dialog starts
		/// from them; otherwise it is built from the tracking quantity alone. A tracking quantity
		/// of 0 replaces any existing trackings with an empty list.
		/// </summary>
		private void UpdateStyleAndTrackings(DeliveryDetailViewModel det, bool forceShowTrackingManager = false)
		{
			if (style == null && det != null)
			{
				if (det.TrackingQuantity > 0)
				{
					// Recorded before the dialog opens so nested change events do not open a
					// second dialog.
					style = det;
					FormStockDeliveryMultipleTrackingsManager formStockDeliveryMultipleTrackingsManager = (forceShowTrackingManager && style.MultipleTrackings != null && style.MultipleTrackings.Count > 0) ? new FormStockDeliveryMultipleTrackingsManager(context, style.ModelObject, style.MultipleTrackings) : new FormStockDeliveryMultipleTrackingsManager(context, style.ModelObject, style.TrackingQuantity);
					try
					{
						formStockDeliveryMultipleTrackingsManager.SetDroits(new Function
						{
							bCreation = false,
							bModification = true,
							bDelete = false
						});
						formStockDeliveryMultipleTrackingsManager.CreationMode = true;
						formStockDeliveryMultipleTrackingsManager.DisableBtnNextDbInput = true;
						formStockDeliveryMultipleTrackingsManager.FermetureSurAutreSaisie = true;
						formStockDeliveryMultipleTrackingsManager.CloseOnValidate = true;
						// The result is read when the dialog is disposed; the handler is detached
						// after the modal call returns, and the finally block disposes the dialog
						// on every path, including the return.
						formStockDeliveryMultipleTrackingsManager.SpDisposing += FormStockDeliveryMultipleTrackingsManager_SpDisposing;
						formStockDeliveryMultipleTrackingsManager.Load();
						OpenModalManagedForm(formStockDeliveryMultipleTrackingsManager, null, false);
						formStockDeliveryMultipleTrackingsManager.SpDisposing -= FormStockDeliveryMultipleTrackingsManager_SpDisposing;
						return;
					}
					finally
					{
						if (formStockDeliveryMultipleTrackingsManager != null)
						{
							((IDisposable)formStockDeliveryMultipleTrackingsManager).Dispose();
						}
					}
				}
				if (det.TrackingQuantity == 0)
				{
					if ((det.MultipleTrackings?.Count ?? 0) > 0)
					{
						det.MultipleTrackings = new TrackingViewModelList(default(Unite), false, false);
					}
				}
			}
		}

		/// <summary>
		/// Copies the dialog's trackings back to the line only when the dialog ended with an update
		/// and returned a list. The tracking quantity is then set to the list count, 0 for no list;
		/// for example 3 returned trackings give 3. The field is cleared last, so a list change
		/// raised by these assignments makes a nested UpdateStyleAndTrackings call return without
		/// opening a dialog.
		/// </summary>
		private void FormStockDeliveryMultipleTrackingsManager_SpDisposing(object sender, EventArgs e)
		{
			if (!(sender is FormStockDeliveryMultipleTrackingsManager formStockDeliveryMultipleTrackingsManager) || style == null)
			{
				return;
			}
			if (formStockDeliveryMultipleTrackingsManager.LastAction == FormStandardAction.Update && formStockDeliveryMultipleTrackingsManager.TrackingViewModels != null)
			{
				style.MultipleTrackings = formStockDeliveryMultipleTrackingsManager.TrackingViewModels;
			}
			style.TrackingQuantity = style.MultipleTrackings?.Count ?? 0;
			style = null;
		}

		/// <summary>
		/// The documents tab takes the whole form by hiding the fill panel and docking the top
		/// panel to fill; leaving it restores both, and the document list is loaded on the first
		/// visit only.
		/// </summary>
		private void TsGeneral_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
		{
			if (e.NewTab == base.Form.tiDocuments)
			{
				base.Form.pnlFill.Visible = false;
				base.Form.pnlTop.Dock = DockStyle.Fill;
				if (!_documentsLoaded)
				{
					base.Form.dlcDocuments.StartLoadDocuments();
					_documentsLoaded = true;
				}
			}
			else if (e.OldTab == base.Form.tiDocuments)
			{
				base.Form.pnlTop.Dock = DockStyle.Top;
				base.Form.pnlFill.Visible = true;
			}
		}

		/// <summary>
		/// Document loads and uploads disable and re-enable the tab strip and ribbon the same way
		/// grid loads do.
		/// </summary>
		private void DlcDocuments_BeforeStartWork(object sender, BeforeStartWorkEventArgs e)
		{
			EnableControlsForSave();
		}

		private void DlcDocuments_WorkCompleted(object sender, WorkCompletedEventArgs e)
		{
			EnableControlsForSave();
		}

		protected override void BeforeCancel(System.ComponentModel.CancelEventArgs e)
		{
			base.BeforeCancel(e);
			// Marks that a cancel happened, so the reload in DoCancel rebuilds the lines without
			// fetching the order again.
			_checkForPackageAfterCancel = true;
		}

		protected override void DoCancel()
		{
			base.DoCancel();
			base.Form.dgvDetails.LoadDataAuto();
		}

		protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
		{
            // Clears what a previous save attempt left: the token, an undisposed scope, and an
            // ambient transaction that was aborted, so the new scope below does not join a failed
            // transaction.
            base.Form.errorProviderForm.ClearError();
			propagationToken = null;
			if (transactionScope != null)
			{
				transactionScope.Dispose();
				transactionScope = null;
			}
			if (Transaction.Current != null && Transaction.Current.TransactionInformation.Status == TransactionStatus.Aborted)
			{
				Transaction.Current.Dispose();
				Transaction.Current = null;
			}

			// Checks run in order and each one cancels on failure; apart from the date and
			// location checks, a check runs only when nothing before it has cancelled the save.
			DateTime deliveryDateTime = dto.DeliveryDateTime;
			if (deliveryDateTime > DateTime.Now)
			{
				base.Form.errorProviderForm.SetError(base.Form.dtiDate, ValvoNia.Base.Traduction.TradWord("La date ne doit pas être postérieure au jour courant"));
				e.Cancel = true;
			}
			string captionForMessageBox = ValvoNia.Base.Traduction.TradWord(base.Form.Title);
			if (detailVmList != null && detailVmList.Count > 0)
			{
				if (detailVmList.HasQuantityInput())
				{
					string msg = ValvoNia.Base.Traduction.TradWord("Vous devez renseigner un emplacement pour toutes les lignes.");
					// Location errors are placed on the header pickers, and the save is cancelled
					// only if the error provider then holds an error.
					if (detailVmList.HasNotStorageOrLocation())
					{
						if (dto.Storage == null)
						{
							base.Form.errorProviderForm.SetError(base.Form.stbcStorage, msg);
						}
						if (dto.Location == null)
						{
							base.Form.errorProviderForm.SetError(base.Form.stbcLocation, msg);
						}
						if (base.Form.errorProviderForm.HasError)
						{
							e.Cancel = true;
						}
					}
				}
			}
			if (!e.Cancel && detailVmList != null && detailVmList.Count > 0)
			{
				if (!detailVmList.HasAnyInput())
				{
					string msg3 = ValvoNia.Base.Traduction.TradWord("Vous devez renseigner une quantité saisie.");
					base.Form.errorProviderForm.SetError(base.Form.dgvDetails, msg3);
					ElnoRa.MessageBox.Show(msg3, captionForMessageBox, SP_Message_Image.Exclamation, MessageBoxButtons.OK);
					e.Cancel = true;
				}
			}
			if (!e.Cancel && detailVmList != null && detailVmList.Count > 0)
			{
				bool flag = false;
				bool flag2 = false;
				foreach (DeliveryDetailViewModel item2 in detailVmList)
				{
					if (item2.HasErrorForSave)
					{
						flag = true;
					}
					// A line with a delivered quantity and no storage of its own uses the header
					// storage; when that storage has a positive maximum length,
					// IsMaxLengthStorageValid must accept it.
					if (item2.DeliveredQuantity > 0.0 && item2.Storage == null && dto.Storage?.MaxLength > 0.0 && !item2.IsMaxLengthStorageValid(dto.Storage.MaxLength))
					{
						flag2 = true;
					}
				}
				if (flag)
				{
					string msg5 = ValvoNia.Base.Traduction.TradWord("Article(s) ou quantité(s) invalide(s).\nImpossible de sauvegarder le document.");
					base.Form.errorProviderForm.SetError(base.Form.dgvDetails, msg5);
					ElnoRa.MessageBox.Show(msg5, captionForMessageBox, SP_Message_Image.Exclamation, MessageBoxButtons.OK);
					e.Cancel = true;
				}
				if (flag2)
				{
					base.Form.errorProviderForm.SetError(base.Form.stbcStorage, ValvoNia.Base.Traduction.TradWord("Pour livrer sur une zone, veuillez sélectionner une ligne valide."));
					e.Cancel = true;
				}
			}
			// Any line delivering a quantity as direct output needs a header project.
			if (!e.Cancel && dto.DirectOutputProject == null && detailVmList?.Any((DeliveryDetailViewModel x) => x.DeliveredQuantity > 0.0 && x.IsDirectOutput) == true)
			{
				base.Form.errorProviderForm.SetError(base.Form.stbcDirectOutputProject, ValvoNia.Base.Traduction.TradWord("Le projet est nécessaire."));
				e.Cancel = true;
			}
			if (!e.Cancel)
			{
				string empty = string.Empty;
				// A number of "NaN" is shown as blank in the confirmation question.
				if (dto.Number != "NaN")
				{
					empty = dto.Number;
				}
				if (ElnoRa.MessageBox.Show(string.Format(ValvoNia.Base.Traduction.TradWord("Etes-vous sûr de vouloir sauvegarder ce bordereau {0} ?"), empty), captionForMessageBox, SP_Message_Image.Question, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}
			// Once confirmed, a required serializable scope with a two-minute timeout is opened on
			// this thread and kept in the field until the final task completes or disposes it; its
			// propagation token lets the server calls run in the same transaction.
			if (!e.Cancel)
			{
				TransactionOptions transactionOptions = default(TransactionOptions);
				transactionOptions.IsolationLevel = IsolationLevel.Serializable;
				transactionOptions.Timeout = TimeSpan.FromMinutes(2.0);
				transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions);
				if (Transaction.Current != null)
				{
					propagationToken = TransactionInterop.GetTransmitterPropagationToken(Transaction.Current);
				}
			}
			// Switches back to the general tab, where the validated controls sit, whether or not
			// the save was cancelled.
			if (base.Form.tsGeneral.SelectedTab != base.Form.tiGeneral)
			{
				base.Form.tsGeneral.SelectedTab = base.Form.tiGeneral;
			}
			base.BeforeSave(e);
		}

		/// <summary>
		/// The returned function copies the tracking view models into each detail DTO, or null when
		/// a line has none, sets the detail list and documents on the delivery DTO and saves them
		/// with the propagation token. It fills Documents and _uploadedDocumentList, which the
		/// final save task reads.
		/// </summary>
		protected override System.Func<SaveResult> GetSaveFunction()
		{
			return delegate
			{
				DeliveryDto stockDeliveryDto = dto.ModelObject as DeliveryDto;
				stockDeliveryDto.Details = new DeliveryDetailDtoList(detailVmList.Select((DeliveryDetailViewModel det) =>
				{
					det.ModelObject.Trackings = det.MultipleTrackings?.Select((TrackingViewModel trkVM) => new TrackingDto
					{
						Number = trkVM.Number,
						Quantity = trkVM.Quantity,
						Comment = trkVM.Comment,
						RollingNumber = trkVM.RollingNumber
					}).ToList();
					return det.ModelObject as DeliveryDetailDto;
				}));

                // Documents
                DocumentViewModelList documentViewModelList = base.Form.dlcDocuments.GetDocumentViewModelList();
                if (documentViewModelList != null && documentViewModelList.Count > 0)
                {
                    // Only DocumentDto instances are kept from the control's list; an empty list
                    // is sent as null.
                    Documents = new List<ZalneBex.Documents.DocumentDto>(documentViewModelList.ToModelList().OfType<ZalneBex.Documents.DocumentDto>());
                    stockDeliveryDto.Documents = Documents;
                }
                else
                {
                    Documents = null;
                    stockDeliveryDto.Documents = null;
                }

                IDeliveryDto stockDeliveryDto2 = context.StockMgrApiCaller.SaveDelivery(stockDeliveryDto, propagationToken);

                _uploadedDocumentList = stockDeliveryDto2.Documents;
                // When the server reports the order fully delivered and no action is recorded yet,
                // the action is recorded as an update.
                if (stockDeliveryDto2.Order != null && stockDeliveryDto2.Order.Status == OrderStatusValue.FullyDelivered && LastAction == FormStandardAction.Undefined)
                {
                    LastAction = FormStandardAction.Update;
                }
                return new SaveResult(stockDeliveryDto2, stockDeliveryDto.Id);
            };
		}

		/// <summary>
		/// Returns an unstarted task, so the caller must start it. It uploads each document's file
		/// to the document created by the save, then completes the transaction only if every upload
		/// succeeded; on any failure the error is shown and the scope is disposed without
		/// completion. With EDM on and documents to upload, the documents tab is shown first so the
		/// progress is visible.
		/// </summary>
		protected override System.Threading.Tasks.Task<bool> GetFinalSaveTask()
		{
			if (context.EdmEnabled && base.Form.tsGeneral.SelectedTab != base.Form.tiDocuments && Documents?.Any() == true)
			{
				base.Form.tsGeneral.SelectedTab = base.Form.tiDocuments;
			}
			return new System.Threading.Tasks.Task<bool>(delegate
			{
				bool allOk = false;
				if (Documents?.Any() == true)
				{
					try
					{
						int nbDocs = (Documents != null) ? Documents.Count : 0;
						int index = 0;

						foreach (ZalneBex.Documents.DocumentDto documentDto in Documents)
						{
							// The saved document is found by Guid; a missing match or a blank file
							// path throws, which ends the loop and leaves allOk false.
							ZalneBex.Documents.IDocumentDto createdDocument = _uploadedDocumentList.FirstOrDefault((ZalneBex.Documents.DocumentDto doc) => doc.Guid == documentDto.Guid);
							if (createdDocument == null)
							{
								throw new ArgumentNullException("Cannot upload a document with a null IDocumentDto reference.");
							}
							string @string = documentDto.FullPath;
							if (string.IsNullOrWhiteSpace(@string))
							{
								throw new ArgumentNullException("Cannot post in an empty file.");
							}
							base.InvokeMethod(delegate
							{
								base.Form.dlcDocuments.ReportProgress(-1, string.Format(ValvoNia.Base.Traduction.TradWord("Chargement en cours : {0}."), createdDocument.Number));
							});
							using (StreamReader streamReader = new StreamReader(@string))
							{
								FileParameter file = new FileParameter(streamReader.BaseStream);
								context.BaseInfoApiCaller.UploadDocument(createdDocument.Id, file, propagationToken);
							}
							base.InvokeMethod(delegate
							{
								// Progress is an integer percentage of uploaded files; with 3
								// documents it reports 33, 66 and 100.
								base.Form.dlcDocuments.ReportProgress(++index * 100 / nbDocs, null);
							});
						}
						allOk = true;
					}
					catch (Exception ex)
					{
						base.InvokeMethod(delegate
						{
							ElnoRa.MessageBox.Show(ex);
						});
					}
				}
				else
				{
					allOk = true;
				}
				// The scope was created in BeforeSave, so it is completed and disposed through
				// InvokeMethod rather than on the task's thread; a TransactionScope without async
				// flow is tied to the thread that created it. The null check is repeated inside
				// the delegate, which runs later.
				if (transactionScope != null)
				{
					base.InvokeMethod(delegate
					{
						if (transactionScope != null)
						{
							try
							{
								if (allOk)
								{
									transactionScope.Complete();
								}
							}
							finally
							{
								if (transactionScope != null)
								{
									transactionScope.Dispose();
								}
							}
						}	
					});
				}
				return allOk;
			});
		}

		/// <summary>
		/// Applies the saved result: a server-assigned number replaces the placeholder, and the
		/// grid, header panel and comment become read-only. Trackings with a positive quantity on
		/// lines with a positive quantity are then collected, completed with their article and
		/// location, and passed to the certification dialog.
		/// </summary>
		protected override void AfterSave(SaveResult saveResult)
		{
			base.AfterSave(null);
			propagationToken = null;
			DeliveryDto stockDeliveryDto = saveResult?.Dto as DeliveryDto;
			if (saveResult != null && context.HasStockDeliveryAutoNumPattern && dto != null && stockDeliveryDto != null && dto.Number != stockDeliveryDto.Number)
			{
				// Set before the number change, whose PropertyChanged handler calls
				// EnableSaveButtons.
				suspendEnableSaveButtons = true;
				dto.Number = stockDeliveryDto.Number;
				base.Form.ecCle1.Text = dto.DisplayName;
			}

			base.Form.dgvDetails.Function = Function.ReadOnlyFunction();
			base.Form.groupPanel1.Enabled = false;
			base.Form.commentControl1.Enabled = false;
			detailVmList.IsReadOnly = true;
			base.Form.dgvDetails.Refresh();
			List<ITrackingDto> list = new List<ITrackingDto>();
			if (stockDeliveryDto.Details?.Count > 0)
			{
				foreach (DeliveryDetailDto detail in stockDeliveryDto.Details)
				{
					// The negated comparison also skips a quantity that is NaN.
					if (!(detail.Quantity > 0.0))
					{
						continue;
					}
					if (detail.Trackings?.Count > 0)
					{
						foreach (TrackingDto trackingDto in from trk in detail.Trackings
						where trk.Quantity > 0
						select trk)
						{
							// A tracking without an article takes the detail's article, or failing
							// that the article of the loaded line with the same stock article id.
							if (trackingDto.StockArticle == null)
							{
								trackingDto.StockArticle = detail.StockArticle;
								if (trackingDto.StockArticle == null)
								{
									DeliveryDetailViewModel deliveryDetailViewModel = detailVmList.FirstOrDefault((DeliveryDetailViewModel det) => det.ModelObject.StockArticleId == trackingDto.StockArticleId);
									if (deliveryDetailViewModel != null)
									{
										trackingDto.StockArticle = deliveryDetailViewModel.ModelObject.StockArticle;
									}
								}
							}
							// The line's location wins over the header location, and the tracking
							// gets a new location DTO holding only its id and name.
							ILocationDto locationDto = detail.Location ?? stockDeliveryDto.Location;
							if (locationDto != null)
							{
								trackingDto.LocationId = locationDto.Id;
								trackingDto.Location = new LocationDto();
								trackingDto.Location.Id = locationDto.Id;
								trackingDto.Location.Name = locationDto.Name;
							}
							list.Add(trackingDto);
						}
					}
                }
            }
			// With no tracking to certify the screen stays open in read-only mode; otherwise it
			// closes after the dialogs.
			if (list.Count > 0)
			{
				context.DeliveryId = stockDeliveryDto.Id;
				certifyContext = new StockCertificateContext(context);
				certifyContext.Trackings = list;
				certifyContext.CloseAfterSave = true;
				certifyContext.ResetAfterCancel = true;
				// Labels can be printed only when a labels report id is set; in that case printing
				// follows certification directly and the button stays enabled for reprints.
				bool enabled = context.StockReportLabelsId > 0;
				SetBtnTrackingLabelEnabled(enabled);
				using (FormStockCertifyTrackingsManager formStockCertifyTrackingsManager = new FormStockCertifyTrackingsManager(certifyContext))
				{
					formStockCertifyTrackingsManager.SetDroits(new Function
					{
						bCreation = true,
						bModification = true,
						bDelete = true
					});
					formStockCertifyTrackingsManager.CreationMode = true;
					formStockCertifyTrackingsManager.DisableBtnDelete = true;
					formStockCertifyTrackingsManager.DisableBtnNextDbInput = true;
					formStockCertifyTrackingsManager.FermetureSurAutreSaisie = true;
					formStockCertifyTrackingsManager.Load();
					OpenModalManagedForm(formStockCertifyTrackingsManager, null, true);
					if (((BaseItem)base.Form.btnTrackingLabels).Enabled)
					{
						using (FormStockPrintTrackingsManager formStockPrintTrackingsManager = new FormStockPrintTrackingsManager(certifyContext))
						{
							formStockPrintTrackingsManager.SetDroits(new Function
							{
								bCreation = true,
								bModification = true,
								bDelete = true
							});
							formStockPrintTrackingsManager.CreationMode = true;
							formStockPrintTrackingsManager.DisableBtnDelete = true;
							formStockPrintTrackingsManager.DisableBtnNextDbInput = true;
							formStockPrintTrackingsManager.FermetureSurAutreSaisie = true;
							formStockPrintTrackingsManager.Load();
							OpenModalManagedForm(formStockPrintTrackingsManager, null, true);
						}
					}
					Action_Quit();
				}
            }
		}

		/// <summary>
		/// Each handler attached here has its detach in UnhandleEvents, so the two lists must be
		/// kept in step.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();
			base.Form.btnApply.Click += btnApply_Click;
			base.Form.btnInvert.Click += btnInvert_Click;
			base.Form.btnUnSelect.Click += btnUnSelect_Click;
			base.Form.btnSelect.Click += btnSelect_Click;
			base.Form.btnLeftQty.Click += btnLeftQty_Click;
			base.Form.btnResetQty.Click += btnResetQty_Click;
			base.Form.btnTrackingLabels.Click += btnTrackingLabels_Click;
			base.Form.stbcLocation.EntitiesListRequired += StbcLocation_EntitiesListRequired;
			base.Form.stbcStorage.EntitiesListRequired += StbcStorage_EntitiesListRequired;
			base.Form.stbcEmployee.EntitiesListRequired += StbcEmployee_EntitiesListRequired;
			base.Form.stbcUnit.EntitiesListRequired += StbcUnit_EntitiesListRequired;
			base.Form.stbcDirectOutputProject.EntitiesListRequired += StbcDirectOutputProject_EntitiesListRequired;
			base.Form.dgvDetails.LoadingDataAuto += DgvDetails_LoadingDataAuto;
			base.Form.bsDetails.CurrentItemChanged += bsDetails_CurrentItemChanged;
			base.Form.dgvDetails.LoadDataAutoCompleted += dgvDetails_LoadDataAutoCompleted;
			base.Form.dgvDetails.ClickBtnNew += dgvDetails_ClickBtnNew;
			base.Form.dgvDetails.BeginLoadDataAuto += DgvDetails_BeginLoadDataAuto;
			base.Form.dgvDetails.CellDoubleClick += dgvDetails_CellDoubleClick;
			base.Form.tsGeneral.SelectedTabChanged += TsGeneral_SelectedTabChanged;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			base.Form.btnApply.Click -= btnApply_Click;
			base.Form.btnInvert.Click -= btnInvert_Click;
			base.Form.btnUnSelect.Click -= btnUnSelect_Click;
			base.Form.btnSelect.Click -= btnSelect_Click;
			base.Form.btnLeftQty.Click -= btnLeftQty_Click;
			base.Form.btnResetQty.Click -= btnResetQty_Click;
			base.Form.btnTrackingLabels.Click -= btnTrackingLabels_Click;
			base.Form.stbcLocation.EntitiesListRequired -= StbcLocation_EntitiesListRequired;
			base.Form.stbcStorage.EntitiesListRequired -= StbcStorage_EntitiesListRequired;
			base.Form.stbcEmployee.EntitiesListRequired -= StbcEmployee_EntitiesListRequired;
			base.Form.stbcUnit.EntitiesListRequired -= StbcUnit_EntitiesListRequired;
			base.Form.stbcDirectOutputProject.EntitiesListRequired -= StbcDirectOutputProject_EntitiesListRequired;
			base.Form.dgvDetails.LoadingDataAuto -= DgvDetails_LoadingDataAuto;
			base.Form.bsDetails.CurrentItemChanged -= bsDetails_CurrentItemChanged;
			base.Form.dgvDetails.LoadDataAutoCompleted -= dgvDetails_LoadDataAutoCompleted;
			base.Form.dgvDetails.ClickBtnNew -= dgvDetails_ClickBtnNew;
			base.Form.dgvDetails.BeginLoadDataAuto -= DgvDetails_BeginLoadDataAuto;
			base.Form.dgvDetails.CellDoubleClick -= dgvDetails_CellDoubleClick;
			base.Form.tsGeneral.SelectedTabChanged -= TsGeneral_SelectedTabChanged;
		}

		/// <summary>
		/// The first key can only be the context's order; without one the list is empty.
		/// </summary>
		protected override IEnumerable<IViewModelObjectBase> OnEcCle0EntitiesListRequired()
		{
			IOrderDto orderDto = null;
			if (context != null)
			{
				orderDto = context.Order;
			}
			if (orderDto != null)
			{
				return OrderViewModelList.ToViewModelObjectList(new List<IOrderDto>
				{
					orderDto
				});
			}
			return new OrderViewModelList();
		}

		/// <summary>
		/// In creation mode without auto-numbering, the typed number is looked up among the order's
		/// deliveries; in edit mode a DTO holding only the context's delivery id and number is
		/// offered; otherwise the list is empty.
		/// </summary>
		protected override IEnumerable<IViewModelObjectBase> OnEcCle1EntitiesListRequired()
		{
			IDeliveryDto deliveryDto = null;
			if (base.CreationMode)
			{
				if (context == null || !context.HasStockDeliveryAutoNumPattern)
				{
					deliveryDto = context.StockMgrApiCaller.GetDeliveryByNumber(context.Order.Id, base.Form.ecCle1.Text, null, null, null, null, null, null, null, null);
				}
			}
			else if (context != null)
			{
				deliveryDto = new DeliveryDto
				{
					Id = context.DeliveryId,
					Number = context.DeliveryNumber
				};
			}
			if (deliveryDto != null)
			{
				return DeliveryViewModelList.ToViewModelObjectList(new List<IDeliveryDto>
				{
					deliveryDto
				});
			}
			return new DeliveryViewModelList();
		}

		/// <summary>
		/// The first key entity must be an OrderViewModel, since its company id is read through a
		/// cast.
		/// </summary>
		protected override void New(IViewModelObjectBase entity1, string newEntityName)
		{
			base.New(entity1, newEntityName);
			dto = new DeliveryViewModel();
			dto.Number = newEntityName;
			dto.OrderId = entity1.Id;
			dto.CompanyId = ((OrderViewModel)entity1).CompanyId;
		}

		/// <summary>
		/// The PropertyChanged handler is attached before the context defaults are set, so setting
		/// the employee and project refreshes the save buttons. The grid load started at the end
		/// runs the begin, loading and completed handlers in turn.
		/// </summary>
		protected override void AfterOpenAndNew()
		{
			base.AfterOpenAndNew();
			dto_ActivatePropertyChanged();
			if (context != null)
			{
				// The documents tab is shown only with EDM on, and the number box is locked when
				// the server assigns the number.
				base.Form.tiDocuments.Visible = context.EdmEnabled;
				if (context.HasStockDeliveryAutoNumPattern)
				{
					base.Form.tbxDeliveryNumber.Enabled = false;
				}
                if (context.DefaultEmployee != null)
                {
                    dto.Employee = new EmployeeViewModel(context.DefaultEmployee);
                }
                if (context.Order.Project != null)
                {
                    dto.DirectOutputProject = new ProjectViewModel(context.Order.Project);
                }
            }
			base.Form.tsGeneral.SelectedTab = base.Form.tiGeneral;
			base.Form.dgvDetails.LoadDataAuto();
		}

		/// <summary>
		/// dto must exist before bindings are made; each control is bound to the view model
		/// property named by the last argument.
		/// </summary>
		protected override void SetDataBindings()
		{
			base.ClearDataBindings();
			base.Form.bsViewModel.DataSource = dto;
			AddViewModelDataBinding(base.Form.tbxDeliveryNumber, "Text", "Number");
			AddViewModelDataBinding(base.Form.dtiDate, "Value", "DeliveryDateTime");
			AddViewModelDataBinding(base.Form.stbcStorage, "SelectedEntity", "Storage");
			AddViewModelDataBinding(base.Form.stbcLocation, "SelectedEntity", "Location");
			AddViewModelDataBinding(base.Form.stbcEmployee, "SelectedEntity", "Employee");
			AddViewModelDataBinding(base.Form.stbcDirectOutputProject, "SelectedEntity", "DirectOutputProject");
			AddViewModelDataBinding(base.Form.commentControl1, "Comment", "Comment");
		}

		protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
		{
			base.OnOpenFormShown(formManager, managedForm);
			// The certification dialog's title is extended with the delivery's display name.
			if (managedForm is FormStockCertifyTrackingsManager)
			{
				formManager.SetTitleExtension(dto.DisplayName);
			}
		}

		protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
		{
			base.OnOpenFormClosed(formManager, managedForm);
		}
	}
}
