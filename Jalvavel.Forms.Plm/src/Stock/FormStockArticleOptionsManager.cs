/*
 * Lists the bookings with status Option for one stock article, sized by the context's length and
 * width, and lets the user add, edit or delete them. The constructor fills the header fields and
 * sets up the grid, and the first load waits until the form is visible. Each grid load asks the
 * API caller for the bookings, keeps the resulting list, and hooks its ListChanged event so that
 * deleting a row enables saving. Saving sends the ids of the deleted rows to DeleteBookings. New
 * and edit open FormStockOptionManager as a modal form, and the grid reloads once that form closes
 * with a recorded action.
 */
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Cad;
using NormeLin.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Base;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Processes.Plm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
	/// <summary>
	/// Manager du formulaire <see cref="FormStockArticleOptions"/>
	/// </summary>
	public class FormStockArticleOptionsManager : FormStandardForApiManager<FormStockArticleOptions>
	{
		/// <summary>
		/// List from the last successful grid load, null until the first one completes; its
		/// ListChanged handler is removed when a load begins and added back when it ends, so it is
		/// never subscribed twice.
		/// </summary>
		private BookingViewModelList _BookingViewModelList;

		/// <summary>
		/// Overwritten by the constructor and passed as the company filter to GetBookings.
		/// </summary>
		private int _CompanyId = -1;
		private StockArticleContext _StockArticleContext;

		/// <summary>
		/// Identifie l'action sur le dernier formulaire fermé
		/// </summary>
		public FormStandardAction OpenFormLastAction { get; protected set; }

		/// <summary>
		/// Only binds the grid's schema, its columns and its rights here; the rows are fetched
		/// later in FormVisible.
		/// </summary>
		internal FormStockArticleOptionsManager(StockArticleContext stockArticleContext) : base()
		{
			this._CompanyId = stockArticleContext.CompanyId;
			this._StockArticleContext = stockArticleContext;
			this.Form.bsOptions.DataSource = typeof(BookingViewModelList);
			// Falls back to the article's own name when StockArticleNameDisplay is null or empty.
			this.Form.tbxStockArtName.Text = string.IsNullOrEmpty(stockArticleContext.StockArticleNameDisplay) ? stockArticleContext.StockArticle.Name : stockArticleContext.StockArticleNameDisplay;
			this.Form.tbmLength.SP_Val = stockArticleContext.Length;
            this.Form.tbmLength.SP_Unite = stockArticleContext.DisplayUnit;
			this.Form.tbmWidth.SP_Val = stockArticleContext.Width;
            this.Form.tbmWidth.SP_Unite = stockArticleContext.DisplayUnit;
			this.DisableBtnDelete = true;
			this.DisableBtnNextDbInput = true;

			this.SetOptionsToDgvAndLoadFromContext();

			this.OpenFormLastAction = FormStandardAction.Undefined;
		}

		/// <summary>
		/// Every handler attached here is detached in UnhandleEvents, so both lists must change
		/// together.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();
			this.Form.dgvOptions.BeginLoadDataAuto += dgvOptions_BeginLoadDataAuto;
			this.Form.btnRefresh.Click += btnRefresh_Click;
			this.Form.dgvOptions.CellDoubleClick += dgvOptions_CellDoubleClick;
			this.Form.dgvOptions.LoadingDataAuto += dgvOptions_LoadingDataAuto;
			this.Form.dgvOptions.ClickBtnNew += dgvOptions_ClickBtnNew;
			this.Form.dgvOptions.LoadDataAutoCompleted += dgvOptions_LoadDataAutoCompleted;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			this.Form.dgvOptions.LoadingDataAuto -= dgvOptions_LoadingDataAuto;
			this.Form.dgvOptions.CellDoubleClick -= dgvOptions_CellDoubleClick;
			this.Form.dgvOptions.ClickBtnNew -= dgvOptions_ClickBtnNew;
			this.Form.btnRefresh.Click -= btnRefresh_Click;
			this.Form.dgvOptions.BeginLoadDataAuto -= dgvOptions_BeginLoadDataAuto;
			this.Form.dgvOptions.LoadDataAutoCompleted -= dgvOptions_LoadDataAutoCompleted;
		}

		protected override void BeforeCancel(System.ComponentModel.CancelEventArgs e)
		{
			base.BeforeCancel(e);
		}

		protected override void DoCancel()
		{
			base.DoCancel();
			// Reloading from the API brings back rows that were removed locally, because their
			// deletion was never sent.
			this.Form.dgvOptions.LoadDataAuto();
		}

		/// <summary>
		/// When rows were deleted, base.DoSave is skipped and the result of DeleteBookings is
		/// returned instead. The HashSet merges repeated ids, so deleted items with ids 5, 5 and 8
		/// send [5, 8].
		/// </summary>
		protected override bool DoSave()
		{
			var bookingToDelete = this._BookingViewModelList.GetDeletedItems().OfType<IBookingDto>().ToList();
			if (bookingToDelete.Any())
			{
				HashSet<int> bookingIds = new HashSet<int>();
				foreach (var booking in bookingToDelete)
				{
					bookingIds.Add(booking.Id);                    
				}
				return this._StockArticleContext.StockMgrApiCaller.DeleteBookings(bookingIds.ToArray());
			}
			else
			{
				return base.DoSave();
			}
		}

		protected override void FormVisible()
		{
			base.FormVisible();
			LoadDataInDgv();
		}

		protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ElnoRa.ManagedForm managedForm)
		{
			base.OnOpenFormShown(formManager, managedForm);
		}

		protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ElnoRa.ManagedForm managedForm)
		{
			// The grid reloads only when the closed form is a FormStockOptionManager whose
			// LastAction is not Undefined; closing it without an action leaves the grid unchanged.
			base.OnOpenFormClosed(formManager, managedForm);

			// Si le formulaire ouvert n'est pas le formulaire de
			// base on quitte la fonction
			if (!(managedForm is FormStockOptionManager))
			{
				return;
			}

			var manager = (FormStockOptionManager)managedForm;
			// Si la dernière action n'est pas l'action par défaut
			if (manager.LastAction != FormStandardAction.Undefined)
			{
				// Enregistre la dernière action du formulaire
				this.OpenFormLastAction = manager.LastAction;
				this.LoadDataInDgv();
			}
		}

		private void SetOptionsToDgvAndLoadFromContext()
		{
			// The columns built depend on the context's StockLevelManagement.
			BuildStockColumns.StockArticleOptions(this.Form.dgvOptions, this._StockArticleContext.StockLevelManagement);
			// The grid's rights are the Function the context returns for a request with creation,
			// deletion and modification all set.
			var function = this._StockArticleContext.GetOptionFunction(new Function() { bCreation = true, bDelete = true, bModification = true });
			this.Form.dgvOptions.Function = function;
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			// Refresh is ignored while Save is enabled, so a reload cannot discard pending
			// deletions.
			if (!this.Form.tsBtnSave.Enabled)
			{
				this.LoadDataInDgv();
			}
		}

		private void LoadList()
		{
			this.Form.dgvOptions.LoadDataAuto();
		}

		private bool IsGridEnabled()
		{
			// A grid showing its wait animation counts as busy in UpdateStatusBar.
			return this.Form.dgvOptions.EnableWaitAnim;
		}

		private void dgvOptions_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
		{
			// Detaching first keeps events from the outgoing list from enabling Save during the
			// reload.
			var list = this._BookingViewModelList;
			if (list != null)
			{
				((BindingList<BookingViewModel>)list).ListChanged -= list_ListChanged;
			}

			UpdateStatusBar();
		}

		private void dgvOptions_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
		{
			// GetSortableOptions never returns null, so the grid always receives a list, possibly
			// empty.
			var options = this.GetSortableOptions();
			e.DataSource = options;
		}

		private void dgvOptions_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			// On error the previous list stays in place and its handler is attached again below.
			if (e.Error != null)
			{
				ElnoRa.Data.MessageBox.Show(e.Error);
			}
			else
			{
				this._BookingViewModelList = e.DataSource as BookingViewModelList;
			}

			var list = this._BookingViewModelList;
			if (list != null)
			{
				((BindingList<BookingViewModel>)list).ListChanged += list_ListChanged;
			}

			UpdateStatusBar();
			UpdateTitle();
		}

		private void dgvOptions_ClickBtnNew(object sender, EventArgs e)
		{
			// With pending changes the user is pushed to save first. The second check reads the
			// Cancel button again, so nothing opens if changes remain.
			if (this.Form.tsBtnCancel.Enabled)
			{
				this.ForceUserToSave();
			}

			if (!this.Form.tsBtnCancel.Enabled)
			{
				var stockArticleViewModel = new StockArticleViewModel(this._StockArticleContext.StockArticle);
				var stockBookingContext = new StockBookingContext(_StockArticleContext);
				IBookingDto bookingDto = new BookingDto()
				{
					CompanyId = this._StockArticleContext.CompanyId,
					StockArticleId = this._StockArticleContext.StockArticle.Id,
					Length = this._StockArticleContext.Length,
					Width = this._StockArticleContext.Width,
					StockArticle = (StockArticleDto)this._StockArticleContext.StockArticle,
					// its profile, material and treatment are its stock article's (set above), as the booking view model reads them
				};
				// Storage is set only for a non-null, non-zero StorageId, and location only inside
				// it. For example, StorageId null with LocationId 4 sets neither.
				if ((this._StockArticleContext.StorageId ?? 0) != 0)
				{
					bookingDto.Storage = new StorageDto()
					{ 	Id = this._StockArticleContext.StorageId.Value,
						Name = this._StockArticleContext.StorageName
					};
					if ((this._StockArticleContext.LocationId ?? 0) != 0)
					{
						bookingDto.Location = new LocationDto()
						{
							Id = this._StockArticleContext.LocationId.Value,
							Name = this._StockArticleContext.LocationName,
							StorageId = this._StockArticleContext.StorageId.Value
						};
					}
				}
				
				stockBookingContext.Booking = bookingDto;

				// The dialog is modal, so the manager is disposed only after it closes; any reload
				// happens in OnOpenFormClosed.
				using (var formStockOption = new FormStockOptionManager(stockArticleViewModel, stockBookingContext))
				{
					formStockOption.SetDroits(new Function() { bCreation = true, bModification = true, bDelete = true });
					formStockOption.Load();
					formStockOption.CreationMode = true;
					formStockOption.DisableBtnNextDbInput = true;
					this.OpenModalManagedForm(formStockOption);
					formStockOption.FermetureSurAutreSaisie = true;
				}
			}
		}

		private void list_ListChanged(object sender, ListChangedEventArgs e)
		{
			// Only deletions enable Save; additions and edits reported through ListChanged do not.
			if (e.ListChangedType == ListChangedType.ItemDeleted)
			{
				this.EnableSaveButtons();
			}
		}

		private void dgvOptions_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			this.DoModification();
		}

		private void LoadDataInDgv()
		{
			this.LoadList();
		}

		private void UpdateTitle()
		{
			string modifier = Traduction.TradWord(WordProgResources.Key.MODIFIER);
			// A grid of 3 rows gives "3 " followed by the translated word.
			string format = $"{this.Form.bsOptions.Count} {modifier}";

			this.SetStateString(format);
		}

		private void UpdateStatusBar()
		{
			// True only when the grid is not animating and Save is disabled; the same value
			// enables the ribbon tabs and sets the status bar text.
			var enabled = this.IsGridEnabled() == false && this.Form.tsBtnSave.Enabled == false;
			this.Form.InvokeMethod(() =>
			{
				this.RibbonToolPanel.TabEnabled = enabled;
				SetStatusBarTextCount(enabled);
			});
		}

		private void SetStatusBarTextCount(bool enabled = true)
		{
		}

		private ISortableBindingList GetSortableOptions()
		{
			BookingViewModelList list = null;
			try
			{
				// The -1 arguments and the 0 appear to leave those filters open; tracking and
				// location filter only when the context sets them. Only the article's options
				// are returned (the status a new one gets here).
				list = BookingViewModelList.ToViewModelObjectList(this._StockArticleContext.StockMgrApiCaller.GetBookings(
					this._CompanyId,
					-1,
					-1,
					-1,
					this._StockArticleContext.StockArticle.Id,
					this._StockArticleContext.Length,
					this._StockArticleContext.Width,
					0,
					this._StockArticleContext.TrackingId ?? -1,
					this._StockArticleContext.LocationId ?? -1,
					BookingStatus.Option,
					BookingExpandMode.ProjectManager | BookingExpandMode.Nesting | BookingExpandMode.Storage,
					StockArticleExpandMode.None,
					ProductExpandMode.None
					), this._StockArticleContext.IsValuationEnabled,false);
			}
			catch (ApiException exApi)
			{
				// A NotFound answer is treated as an empty result and shown to no one; any other
				// error is shown, and an empty list is still returned.
				if (exApi.StatusCode != HttpStatusCode.NotFound)
				{
					ElnoRa.MessageBox.Show(exApi);
				}
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}

			return list ?? new BookingViewModelList(true);
		}

		private void DoModification()
		{
			// Editing needs a current row, no pending save and a grid that is not in edit mode.
			if (this.Form.dgvOptions.CurrentRow != null && !this.Form.tsBtnSave.Enabled && !this.Form.dgvOptions.EditGrid)
			{
				this.DoEditBooking();
			}
		}

		private void DoEditBooking()
		{
			if (this.Form.tsBtnCancel.Enabled)
			{
				this.ForceUserToSave();
			}
			if (!this.Form.tsBtnCancel.Enabled)
			{
				var stockBookingContext = new StockBookingContext(_StockArticleContext);
				IBookingDto bookingDto = null;

				// The dialog receives the ModelObject of the row under the binding source's
				// cursor.
				bookingDto = (this.Form.bsOptions.Current as BookingViewModel).ModelObject;
				stockBookingContext.Booking = bookingDto;

					// Unlike creation, no article view model is passed, and CreationMode is false.
					using (var formStockOption = new FormStockOptionManager(null, stockBookingContext))
					{
						formStockOption.SetDroits(new Function() { bCreation = true, bModification = true, bDelete = true });
						formStockOption.Load();
						formStockOption.CreationMode = false;
						formStockOption.DisableBtnNextDbInput = true;
						this.OpenModalManagedForm(formStockOption);
					}
			}

		}
	}
}
