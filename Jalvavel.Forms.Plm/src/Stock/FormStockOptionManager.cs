using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.SelectTextBox;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock;

/// <summary>
/// The form that allows the management of <see cref="IBookingDto"/> objects.
/// </summary>
public sealed class FormStockOptionManager : FormStandardForApiManager<FormStockOption>
{
	#region Private fields

	/// <summary>
	/// The current object.
	/// </summary>
	private BookingViewModel _current;

	/// <summary>
	/// The current filter object.
	/// </summary>
	private IViewModelObjectBase _currentFilterObject;

	/// <summary>
	/// The context in which the form is opened.
	/// </summary>
	private StockBookingContext _stockOptionContext;

	#endregion Private fields

	#region Constructor

	/// <summary>
	/// Initializes a new default instance of the <see cref="FormStockOptionManager" /> class.
	/// </summary>
	public FormStockOptionManager()
	{
		// Date and quantity are mandatory in every mode. The other mandatory fields depend on the
		// selector mode, the storage, the plate flag and the stock level management.
		ChampObligatoire(Form.dtiDate, Form.iiOptionQuantity);

		Form.dtiDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
		Form.dtiDate.CustomFormat = string.Format("{0} {1}", Variables.Culture.DateTimeFormat.ShortDatePattern, Variables.Culture.DateTimeFormat.ShortTimePattern);
		Form.dtiDate.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;

		Form.dtiDate.CausesValidation = true;

		Form.tsGeneral.SelectedTab = Form.tiGeneral;

		SetFirstControl(Form.dtiDate);

		Form.iiOptionQuantity.Enabled = true;
	}

	/// <summary>
	/// Initializes a new default instance of the <see cref="FormStockOptionManager" /> class.
	/// </summary>
	/// <param name="currentFilterObject">The actual filter done in the calling form. For example the current stock article being managed.</param>
	/// <param name="stockBookingContext">The context in which we are working.</param>
	internal FormStockOptionManager(IViewModelObjectBase currentFilterObject, StockBookingContext stockBookingContext) : this()
	{
		_currentFilterObject = currentFilterObject;
		_stockOptionContext = stockBookingContext;

		// The selector is only shown when product management is enabled. Without it the form stays
		// in profile/material/treatment mode, and the mandatory fields are set up accordingly
		// right away.
		Form.stockArticleSelector.Visible = _stockOptionContext.IsProductManagementEnabled;

		ManageStockArticleSelectorMode();
	}

	#endregion Constructor

	#region Private methods

	#region Select Box Events

	/// <summary>
	/// Handles the EntitiesListRequired event of the profile control.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">The <see cref="EntitiesListRequiredEventArgs"/> instance containing the event data.</param>
	private void ProfileControl_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
	{
		var profileDtoList = BaseInfoApiCaller.GetProfilesOfDefaultStockUnit();
		e.Entities = ProfileViewModelList.ToViewModelObjectList(profileDtoList, false);
	}

	/// <summary>
	/// Handles the EntitiesListRequired event of the material control.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">The <see cref="EntitiesListRequiredEventArgs"/> instance containing the event data.</param>
	private void MaterialControl_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
	{
		var materialDtoList = BaseInfoApiCaller.GetMaterialsList();
		e.Entities = MaterialViewModelList.ToViewModelObjectList(materialDtoList, false);
	}

	/// <summary>
	/// Handles the EntitiesListRequired event of the treatment control.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">The <see cref="EntitiesListRequiredEventArgs"/> instance containing the event data.</param>
	private void TreatmentControl_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
	{
		var treatmentDtoList = BaseInfoApiCaller.GetTreatmentsList();
		e.Entities = TreatmentViewModelList.ToViewModelObjectList(treatmentDtoList, false);
	}

	/// <summary>
	/// Handles the EntitiesListRequired event of the product control.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">The <see cref="EntitiesListRequiredEventArgs"/> instance containing the event data.</param>
	private void ProductControl_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
	{
		var productDtoList = BaseInfoApiCaller.GetProductList(ZalneBex.Enums.Base.ProductExpandMode.None);
		e.Entities = ProductViewModelList.ToViewModelObjectList(productDtoList, false);
	}

	/// <summary>
	/// Handles the EntitiesListRequired event of the contract control.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">The <see cref="EntitiesListRequiredEventArgs"/> instance containing the event data.</param>
	private void ContractControl_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
	{
		var contractDtoList = _stockOptionContext.StockMgrApiCaller.GetContractsList(CpyId);
		e.Entities = ContractViewModelList.ToViewModelObjectList(contractDtoList, false);
	}

	/// <summary>
	/// Handles the EntitiesListRequired event of the project control.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">The <see cref="EntitiesListRequiredEventArgs"/> instance containing the event data.</param>
	private void ProjectControl_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
	{
		var projectDtoList = _stockOptionContext.StockMgrApiCaller.GetProjectsList(CpyId, ZalneBex.Enums.ProjectManager.ProjectStatusFilter.AnyActive);
		e.Entities = ProjectViewModelList.ToViewModelObjectList(projectDtoList, false);
	}

	/// <summary>
	/// Handles the EntitiesListRequired event of the storage control.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">The <see cref="EntitiesListRequiredEventArgs"/> instance containing the event data.</param>
	private void StorageControl_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
	{
		var storageDtoList = BaseInfoApiCaller.GetStoragesList(CpyId);
		e.Entities = StorageViewModelList.ToViewModelObjectList(storageDtoList, false);
	}

	/// <summary>
	/// Handles the EntitiesListRequired event of the location control.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">The <see cref="EntitiesListRequiredEventArgs"/> instance containing the event data.</param>
	private void LocationControl_EntitiesListRequired(object sender, EntitiesListRequiredEventArgs e)
	{
		// We act on storage only if it has been filled.
		int storageId = -1;
		// -1 is passed when no storage is chosen, so an empty or unsaved storage (id 0 or less)
		// never narrows the location list.
		if (_current?.Storage != null && _current.Storage.Id > 0)
		{
			storageId = _current.Storage.Id;
		}
		var locationDtoList = BaseInfoApiCaller.GetLocationsList(CpyId, storageId);
		e.Entities = LocationViewModelList.ToViewModelObjectList(locationDtoList, false);
	}

	#endregion Select Box Events

	/// <summary>
	/// Handles the PropertyChanged event of the StockArticleSelector.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
	private void StockArticleSelector_PropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		// Only a change of the selector mode matters here. The values of the mode being left are
		// cleared before the layout is switched, so a hidden field never carries data into the
		// saved booking.
		if (e.PropertyName == "SelectedMode")
		{
			if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
			{
				// => We will manage data for the profile, material and treatment selection, so we need to unset the product one.
				_current.Product = null;
			}
			else if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
			{
				// => We will manage data for the product selection, so we need to unset the profile, material and treatment ones.
				_current.Profile = null;
				_current.Material = null;
				_current.Treatment = null;
				// Length and width are reset to 0 rather than null because 0 is what Save sends
				// for "no dimension".
				_current.Length = 0d;
				_current.Width = 0d;
			}

			ManageStockArticleSelectorMode();
		}
	}

	/// <summary>
	/// Subscribes to the PropertyChanged event of the current BookingViewModel,
	/// so that the state of the controls follows the changes of the booking.
	/// </summary>
	private void StartListeningToBookingChange()
	{
		if (_current != null)
		{
			_current.PropertyChanged += Current_PropertyChanged;
		}
	}

	/// <summary>
	/// Unsubscribes from the PropertyChanged event of the current BookingViewModel.
	/// </summary>
	private void StopListeningToBookingChange()
	{
		if (_current != null)
		{
			_current.PropertyChanged -= Current_PropertyChanged;
		}
	}

	/// <summary>
	/// Handles the PropertyChanged event of the current booking view model.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
	private void Current_PropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		ManageControlState(e.PropertyName);
		EnableSaveButtons();
	}

	/// <summary>
	/// Manages the state of some controls.
	/// </summary>
	/// <param name="changedPropertyName">Name of the changed property.</param>
	private void ManageControlState(string changedPropertyName = null)
	{
		// With no property name, as when called from Open, ToStringValue yields each branch's own
		// name, so every branch runs once and the whole control state is rebuilt. With a name,
		// only the matching branch runs.
		if (changedPropertyName.ToStringValue(nameof(BookingViewModel.Project)) == nameof(BookingViewModel.Project))
		{
			// => The contract control is only enabled when no project is linked to the booking.
			Form.stbcContract.Enabled = _current.Project == null;
		}

		if (changedPropertyName.ToStringValue(nameof(BookingViewModel.Contract)) == nameof(BookingViewModel.Contract))
		{
			// => The project control is only enabled when no contract is linked to the booking.
			Form.stbcProject.Enabled = _current.Contract == null;
		}

		if (changedPropertyName.ToStringValue(nameof(BookingViewModel.Storage)) == nameof(BookingViewModel.Storage))
		{
			// => In order to get the correct list we have to clear the location control cache each time we update the storage one.
			Form.stbcLocation.ClearEntitiesCache();

			// => In order to save the booking the location is needed if we have chosen a specific storage.
			//    Let's check that some location is actually linked to the booking, if the storage control is filled.
			if (_current.Storage != null && _current.Storage.Id > 0 && (_current.Location == null || _current.Location.Id <= 0))
			{
				champObligatoire.Add(new Control[] { Form.stbcLocation });
			}
			else
			{
				champObligatoire.Remove(Form.stbcLocation);
			}
		}

		// => When we are a plate, the width must be set, else it is useless.
		if (changedPropertyName.ToStringValue(nameof(BookingViewModel.IsPlate)) == nameof(BookingViewModel.IsPlate))
		{
			if (_current.IsPlate)
			{
				Form.tbmWidth.Enabled = true;
				champObligatoire.Add(new Control[] { Form.tbmWidth });
			}
			else
			{
				Form.tbmWidth.Enabled = false;
				champObligatoire.Remove(Form.tbmWidth);
				// A width left on a non-plate booking would be saved. The check avoids raising
				// PropertyChanged again when the width is already 0.
				if (_current.Width != 0d)
				{
					_current.Width = 0d;
				}
			}
		}
	}

	/// <summary>
	/// Manages the stock article selector mode.
	/// </summary>
	private void ManageStockArticleSelectorMode()
	{
		// => The offset in pixels with which we have to move the top of some controls.
		int topOffset;
		// Rows are laid out through GetOffsetTopForControl. Row 1 is the first row below the top,
		// and row 2 is used when the stock article selector is visible and takes row 1. Each
		// following control pair moves down one row, so quantity always ends up just under the
		// last visible article field.
		if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
		{
			// => If the product management is enabled the position of first control must be moved to be under the stock article selector one.
			topOffset = _stockOptionContext.IsProductManagementEnabled ? 2 : 1;

			Form.lblProfile.Visible = true;
			Form.lblProfile.Top = GetOffsetTopForControl(topOffset);
			Form.stbcProfile.Visible = true;
			Form.stbcProfile.Top = GetOffsetTopForControl(topOffset);

			Form.lblMaterial.Visible = true;
			Form.lblMaterial.Top = GetOffsetTopForControl(++topOffset);
			Form.stbcMaterial.Visible = true;
			Form.stbcMaterial.Top = GetOffsetTopForControl(topOffset);

			Form.lblTreatment.Visible = true;
			Form.lblTreatment.Top = GetOffsetTopForControl(++topOffset);
			Form.stbcTreatment.Visible = true;
			Form.stbcTreatment.Top = GetOffsetTopForControl(topOffset);

			Form.lblLength.Visible = true;
			Form.lblLength.Top = GetOffsetTopForControl(++topOffset);
			Form.tbmLength.Visible = true;
			Form.tbmLength.Top = GetOffsetTopForControl(topOffset);

			Form.lblWidth.Visible = true;
			Form.lblWidth.Top = GetOffsetTopForControl(++topOffset);
			Form.tbmWidth.Visible = true;
			Form.tbmWidth.Top = GetOffsetTopForControl(topOffset);

			Form.lblOptionQuantity.Top = GetOffsetTopForControl(++topOffset);
			Form.iiOptionQuantity.Top = GetOffsetTopForControl(topOffset);

			Form.lblProduct.Visible = false;
			Form.stbcProduct.Visible = false;

			// => Now the form contains profile, material and length controls
			//    which are all mandatory to save the booking.
			champObligatoire.Add(new Control[] { Form.stbcProfile, Form.stbcMaterial, Form.tbmLength });

			// => The product is not managed in this mode, so it is not mandatory.
			champObligatoire.Remove(Form.stbcProduct);
		}
		else if (Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
		{
			Form.lblProfile.Visible = false;
			Form.stbcProfile.Visible = false;

			Form.lblMaterial.Visible = false;
			Form.stbcMaterial.Visible = false;

			Form.lblTreatment.Visible = false;
			Form.stbcTreatment.Visible = false;

			Form.lblLength.Visible = false;
			Form.tbmLength.Visible = false;

			Form.lblWidth.Visible = false;
			Form.tbmWidth.Visible = false;

			// In product mode the product always sits on row 2 and quantity on row 3. This mode
			// can only be reached when product management is enabled, which means the selector
			// occupies row 1.
			Form.lblProduct.Top = GetOffsetTopForControl(2);
			Form.lblProduct.Visible = true;
			Form.stbcProduct.Top = GetOffsetTopForControl(2);
			Form.stbcProduct.Visible = true;

			Form.lblOptionQuantity.Top = GetOffsetTopForControl(3);
			Form.iiOptionQuantity.Top = GetOffsetTopForControl(3);

			// => Since the product is selected, the profile is not needed anymore so we can unset the control.
			champObligatoire.Remove(Form.stbcProfile);

			// => Since the product is selected, the material is not needed anymore so we can unset the control.
			champObligatoire.Remove(Form.stbcMaterial);

			// => Now the form contains product and quantity control which are all mandatory to save the booking.
			champObligatoire.Add(new Control[] { Form.stbcProduct });

			// => Since the product is selected, the length will not be taken into account to save the booking.
			champObligatoire.Remove(Form.tbmLength);

			// => Since the product is selected, the width of the product will not be defined by the user.
			champObligatoire.Remove(Form.tbmWidth);
		}
	}

	#endregion Private methods

	#region Overriden Methods

	/// <summary>
	/// Gets the functions used to delete entities.
	/// </summary>
	/// <returns>The delete functions.</returns>
	protected override DeletedData GetDeletedData()
	{
		var result = base.GetDeletedData();

		if (_current != null)
		{
			string deletedDataName = null;
			string deletedDataLabel = null;
			if (result != null)
			{
				// The base label is passed as the first constructor argument and the base data
				// name as the second, in that order.
				deletedDataName = result.Label;
				deletedDataLabel = result.DataName;
			}

			// => We replace the 2d item by the manager name.
			var deletedDataMangerName = Traduction.TradWord("FormManager");

			// => And we replace the 3rd one by the corresponding stock article name (if available).
			var name = _current.ModelObject.StockArticle?.Name;

			// When the stock article has no name the deletion message falls back to the booking
			// id, e.g. "bookingId: 42", so the third item is never empty.
			var deletedData3 = string.IsNullOrEmpty(name) ? $"bookingId: {_current.Id}" : name;

			result = new DeletedData(deletedDataName, deletedDataLabel, deletedDataMangerName, deletedData3);
		}

		return result;
	}

	/// <summary>
	/// Loads before the form is shown.
	/// </summary>
	public override void Load()
	{
		base.Load();

		// Width always uses the same unit as length. The default unit applies when no context is
		// given.
		Form.tbmLength.SP_Unite = _stockOptionContext?.ParamUnit ?? default(Unite);
		Form.tbmWidth.SP_Unite = Form.tbmLength.SP_Unite;
	}

	/// <summary>
	/// Occurs when an item is delete and allows to call the delete function of an API.
	/// </summary>
	/// <param name="e">The <see cref="CancelEventArgs" /> instance containing the event data.</param>
	protected override void DoDelete(CancelEventArgs e)
	{
		base.DoDelete(e);
		// The deletion is cancelled when the service reports failure, so the form does not act as
		// if the booking was removed.
		e.Cancel = !_stockOptionContext.StockMgrApiCaller.DeleteBooking(_current.Id);
	}

	/// <summary>
	/// Gets the save function.
	/// </summary>
	/// <returns>The save function.</returns>
	protected override Func<SaveResult> GetSaveFunction()
	{
		return Save;
	}

	/// <summary>
	/// Handles the events.
	/// </summary>
	protected override void HandleEvents()
	{
		base.HandleEvents();

		// => Subscribtions to the selection changed for the controls.
		Form.stockArticleSelector.PropertyChanged += StockArticleSelector_PropertyChanged;
		Form.stbcProfile.EntitiesListRequired += ProfileControl_EntitiesListRequired;
		Form.stbcMaterial.EntitiesListRequired += MaterialControl_EntitiesListRequired;
		Form.stbcProduct.EntitiesListRequired += ProductControl_EntitiesListRequired;
		Form.stbcContract.EntitiesListRequired += ContractControl_EntitiesListRequired;
		Form.stbcProject.EntitiesListRequired += ProjectControl_EntitiesListRequired;
		Form.stbcStorage.EntitiesListRequired += StorageControl_EntitiesListRequired;
		Form.stbcLocation.EntitiesListRequired += LocationControl_EntitiesListRequired;
		Form.stbcTreatment.EntitiesListRequired += TreatmentControl_EntitiesListRequired;
	}

	/// <summary>
	/// Unhandles the events.
	/// </summary>
	protected override void UnhandleEvents()
	{
		base.UnhandleEvents();

		// => Unsubscribtions to the selection changed for the controls.
		Form.stockArticleSelector.PropertyChanged -= StockArticleSelector_PropertyChanged;
		Form.stbcProfile.EntitiesListRequired -= ProfileControl_EntitiesListRequired;
		Form.stbcMaterial.EntitiesListRequired -= MaterialControl_EntitiesListRequired;
		Form.stbcProduct.EntitiesListRequired -= ProductControl_EntitiesListRequired;
		Form.stbcContract.EntitiesListRequired -= ContractControl_EntitiesListRequired;
		Form.stbcProject.EntitiesListRequired -= ProjectControl_EntitiesListRequired;
		Form.stbcStorage.EntitiesListRequired -= StorageControl_EntitiesListRequired;
		Form.stbcLocation.EntitiesListRequired -= LocationControl_EntitiesListRequired;
		Form.stbcTreatment.EntitiesListRequired -= TreatmentControl_EntitiesListRequired;
	}

	/// <summary>
	/// Manages the new item operation (When a new item is created).
	/// </summary>
	/// <param name="entity1">The entity 1.</param>
	protected override void New(IViewModelObjectBase entity1)
	{
		base.New(entity1);
		SetCpyId(entity1);

		// => Init a new Booking.
		_current = new BookingViewModel(_stockOptionContext.IsValuationEnabled);

		_current.CompanyId = CpyId;
		_current.Status = BookingStatus.Option;
	}

	/// <summary>
	/// Manages the opening operation of an item.
	/// </summary>
	/// <param name="entity">The entity.</param>
	protected override void Open(IViewModelObjectBase entity)
	{
		IBookingDto current = null;
		base.Open(entity);
		SetCpyId(entity);

		if (_stockOptionContext != null)
		{
			if (_stockOptionContext.Booking != null)
			{
				current = _stockOptionContext.Booking;
			}
		}

		if (current != null)
		{
			// Open works only from the booking carried by the context. Without one it throws, so a
			// context with a booking is required before opening.
			_current = new BookingViewModel(_stockOptionContext.IsValuationEnabled, current);

			// => If a product is set and the product management is enabled, do select the option of managing product and not profile/material/treatment.
			if (_current.Product != null && _stockOptionContext.IsProductManagementEnabled)
			{
				Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Product;
			}
		}
		else
		{
			throw new ArgumentOutOfRangeException("currentStockOption");
		}

		if (_current == null)
		{
			throw new ArgumentNullException(nameof(_current));
		}

		// Called without a property name so that every dependent control state is set up for the
		// opened booking.
		ManageControlState();
	}

	/// <summary>
	/// Occurs before the save is done.
	/// </summary>
	/// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
	protected override void BeforeSave(CancelEventArgs e)
	{
		Form.errorProviderForm.ClearError();

		// => Inherited behavior.
		base.BeforeSave(e);
	}

	/// <summary>
	/// Occurs just before the form is closed.
	/// </summary>
	/// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
	protected override void BeforeClose(CancelEventArgs e)
	{
		base.BeforeClose(e);

		// => We can clear the databindings.
		ClearDataBindings();

		// The handler is removed on close so the booking view model keeps no reference to this
		// form.
		StopListeningToBookingChange();
	}

	/// <summary>
	/// Occurs after the form is opened or new item created.
	/// </summary>
	protected override void AfterOpenAndNew()
	{
		base.AfterOpenAndNew();

		// Listening starts before the filter object values are copied in, so those assignments
		// also update control states, mandatory fields and the save buttons.
		StartListeningToBookingChange();

		if (_currentFilterObject != null)
		{
			if (_current != null)
			{
				// => The StockArticle is of type StockArticleViewModel.
				if (_currentFilterObject is StockArticleViewModel stockArticle)
				{
					_current.Profile = stockArticle.Profile;
					_current.Material = stockArticle.Material;
					_current.Treatment = stockArticle.Treatment;

					// If the article has a product we need to change the article selector group to be able to select a product and set its value
					// to the stock article's one.
					if (stockArticle.Product != null)
					{
						// => If we have to deal with product management, let's select the right groppbox.
						if (_stockOptionContext.IsProductManagementEnabled)
						{
							Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Product;
							_current.Product = stockArticle.Product;
						}
					}

					// => The default behavior of the form when a booking is linked to a stock article is to
					//    allow the user to set price and quantity only.
					Form.stbcProfile.Enabled = false;
					Form.stbcMaterial.Enabled = false;
					Form.stbcTreatment.Enabled = false;

					// Length and width come from the context booking, not from the stock article.
					// A value of 0 means "unknown", so only then does the field stay editable.
					_current.Length = _stockOptionContext.Booking?.Length ?? 0d;
					_current.Width = _stockOptionContext.Booking?.Width ?? 0d;

					Form.tbmLength.Enabled = _current.Length == 0d;
					// Width is only unlocked for plate profiles, and only when no width came from
					// the context booking.
					if (_current.Profile != null && _current.Profile.ModelObject.Category.IsPlate())
					{
						Form.tbmWidth.Enabled = _current.Width == 0d;
					}

					// => If the storage of the booking is defined we need to display the correct storage and location.
					if (_stockOptionContext.Booking?.Storage?.Id != null && _stockOptionContext.Booking.Storage.Id != 0)
					{
						_current.Storage = new StorageViewModel(_stockOptionContext.Booking.Storage);
						if (_stockOptionContext.Booking.Location?.Id != null && _stockOptionContext.Booking.Location.Id != 0)
						{
							_current.Location = new LocationViewModel(_stockOptionContext.Booking.Location);
						}
					}
				}
				else if (_currentFilterObject is ContractViewModel contract)
				{
					// => The Contract is of type ContractViewModel.
					_current.Contract = contract;

					// => Since the context is a contract we need to prevent the user from changing it.
					Form.stbcContract.Enabled = false;
				}
				else if (_currentFilterObject is ProjectViewModel project)
				{
					// => The Project is of type ProjectViewModel.
					_current.Project = project;

					// => Since the context is a project we need to prevent the user from changing it.
					Form.stbcProject.Enabled = false;
				}
			}
		}

		// => Default permissions: disable the delete button.
		if (_current != null)
		{
			// Deletion is allowed only when the view model permits it. When _current is null the
			// base value stays unchanged.
			DisableBtnDelete = !_current.CanDeleteObject();
		}
	}

	/// <summary>
	/// Occurs after the save has been done.<br />
	/// A thing to remember is that since we are sure that the databindings will be active when this method is executed,
	/// it is easy to refresh them if it is needed (for example on EntityId).
	/// </summary>
	/// <param name="saveResult">The save result.</param>
	protected override void AfterSave(SaveResult saveResult = null)
	{
		// Update ModelObject after save if it was an insertion to keep the Id of the updated object
		if (_current.ModelObject.Id == 0 && saveResult.NewId > 0)
		{
			_current.ModelObject.Id = saveResult.NewId;
		}

		LastAction = FormStandardAction.Update;

		base.AfterSave(saveResult);
	}

	/// <summary>
	/// Sets the property databindings.
	/// </summary>
	protected override void SetDataBindings()
	{
		// Bindings are cleared first because this runs again for each opened or new booking, and
		// stale bindings would point at the previous view model.
		ClearDataBindings();

		Form.bsViewModel.DataSource = _current;
		AddViewModelDataBinding(Form.stbcProfile, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), $"{nameof(_current.Profile)}");
		AddViewModelDataBinding(Form.stbcMaterial, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), $"{nameof(_current.Material)}");
		AddViewModelDataBinding(Form.stbcTreatment, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), $"{nameof(_current.Treatment)}");
		AddViewModelDataBinding(Form.stbcProduct, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), $"{nameof(_current.Product)}");
		AddViewModelDataBinding(Form.stbcProject, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), $"{nameof(_current.Project)}");
		AddViewModelDataBinding(Form.stbcContract, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), $"{nameof(_current.Contract)}");
		AddViewModelDataBinding(Form.iiOptionQuantity, nameof(Form.iiOptionQuantity.Value), $"{nameof(_current.Quantity)}");
		AddViewModelDataBinding(Form.tbmLength, nameof(Form.tbmLength.SP_Val), nameof(_current.Length));
		AddViewModelDataBinding(Form.tbmWidth, nameof(Form.tbmWidth.SP_Val), $"{nameof(_current.Width)}");
		AddViewModelDataBinding(Form.dtiDate, nameof(Form.dtiDate.Value), $"{nameof(_current.BookingDateTime)}");
		AddViewModelDataBinding(Form.stbcStorage, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), $"{nameof(_current.Storage)}");
		AddViewModelDataBinding(Form.stbcLocation, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), $"{nameof(_current.Location)}");
		AddViewModelDataBinding(Form.commentControl1, nameof(_current.Comment1), nameof(_current.Comment1));
		AddViewModelDataBinding(Form.commentControl1, nameof(_current.Comment2), nameof(_current.Comment2));
		AddViewModelDataBinding(Form.commentControl1, nameof(_current.Comment3), nameof(_current.Comment3));
	}

	/// <summary>
	/// Occurs just after the form has been displayed.
	/// </summary>
	protected override void FormVisible()
	{
		base.FormVisible();

		// Any other management mode leaves both contract and project visible and optional. In that
		// case ManageControlState keeps them mutually exclusive.
		switch (_stockOptionContext.StockLevelManagement)
		{
			case StockLevelManagement.ByContract:
				// => We hide the project control, and the contract becomes mandatory.
				Form.lblProject.Visible = false;
				Form.stbcProject.Visible = false;
				champObligatoire.Add(new Control[] { Form.stbcContract });
				break;

			case StockLevelManagement.ByProject:
				// => We hide the contract control, move the project control in its place, and add it to the mandatory ones.
				Form.lblContract.Visible = false;
				Form.stbcContract.Visible = false;
				// The project takes the place of the hidden contract, so no empty row is left.
				Form.lblProject.Top = Form.lblContract.Top;
				Form.stbcProject.Top = Form.stbcContract.Top;
				champObligatoire.Add(new Control[] { Form.stbcProject });
				break;
		}
	}

	#endregion Overriden Methods

	/// <summary>
	/// Gets the position of all top controls in the form.
	/// </summary>
	/// <param name="rowIdx">Index of the row.</param>
	/// <returns>The top position of the row.</returns>
	internal static int GetOffsetTopForControl(int rowIdx)
	{
		var visibleRowDistance = 35;
		var offsetTop = 20;
		return offsetTop + (rowIdx * visibleRowDistance);
	}

	/// <summary>
	/// Builds a single-item save request from the model object behind the view model and sends it
	/// to the booking service. Missing references are sent as id 0, so 0 is the "not set" value for
	/// every foreign id here. The result is built from the first returned booking, and its id feeds
	/// AfterSave, which copies it back when the booking was new.
	/// </summary>
	private SaveResult Save()
	{
		var b = _current.ModelObject;
		var saveDto = new BookingSaveDto
		{
			Id = b.Id,
			BookingDateTime = b.BookingDateTime,
			CompanyId = b.CompanyId
		};
		saveDto.ContractId = b.Contract?.Id ?? 0;
		saveDto.ProjectId = b.Project?.Id ?? 0;
		saveDto.LocationId = b.Location?.Id ?? 0;
		saveDto.TrackingId = b.Tracking?.Id ?? 0;
		saveDto.PlateOffcutId = b.PlateOffcut?.Id ?? 0;
		saveDto.StockArticleId = b.StockArticleId;
		saveDto.ProfileId = b.StockArticle?.Profile?.Id ?? 0;
		saveDto.MaterialId = b.StockArticle?.Material?.Id ?? 0;
		saveDto.TreatmentId = b.StockArticle?.Treatment?.Id ?? 0;
		saveDto.ProductId = b.StockArticle?.Product?.Id ?? 0;
		saveDto.Length = b.Length;
		saveDto.Width = b.Width;
		saveDto.Quantity = b.Quantity;
		saveDto.Origin = b.Origin;
		saveDto.NestingId = b.NestingId;
		saveDto.Status = b.Status;
		saveDto.Comment1 = b.Comment1;
		saveDto.Comment2 = b.Comment2;
		saveDto.Comment3 = b.Comment3;

		var request = saveDto as IBookingSaveDto;
		var saveResult = _stockOptionContext.StockMgrApiCaller.SaveBookings(new List<IBookingSaveDto> { request });
		var savedObj = saveResult?.FirstOrDefault();
		return savedObj == null ? null : new SaveResult(savedObj, savedObj.Id);
	}
}
