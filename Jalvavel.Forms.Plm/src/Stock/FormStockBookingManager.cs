/*
 * Drives the edit form for a single stock booking. New or Open builds a BookingViewModel, either
 * empty or from the context's booking, and SetDataBindings binds it to the form's selectors and
 * inputs. Each later property change on that view model becomes enabling, clearing or reloading of
 * dependent controls. Selector lists are fetched only when a control asks for them, from the
 * base-info and stock API callers; the tracking and plate-offcut lists are filtered by the
 * booking's current article, storage, location and dimensions. AfterOpenAndNew relies on the
 * entity set by Open or New, subscribes to it and applies the filter object; BeforeClose detaches
 * it.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Base;
using ZalneBex.Nesting;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Holds the edited view model, the filter object and the context shared by all handlers. The
    /// parameterless constructor only sets up controls, while the internal one also stores the
    /// context, which many members read without a null check.
    /// </summary>
    public sealed class FormStockBookingManager : Jalvavel.Forms.Data.FormStandardForApiManager<FormStockBooking>
    {
        /// <summary>
        /// The view model being edited. New or Open sets it, SetDataBindings binds it, and its
        /// PropertyChanged is watched from AfterOpenAndNew until BeforeClose.
        /// </summary>
        private Jalvavel.Forms.Plm.Stock.ViewModels.BookingViewModel entity = default;
        /// <summary>
        /// Optional object the form was opened from. AfterOpenAndNew uses a stock article, contract
        /// or project found here to prefill and lock the matching fields, and ignores any other
        /// type.
        /// </summary>
        private Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectBase currentFilterObject = default;
        /// <summary>
        /// Supplies the stock API caller, the booking to open, the measure unit and the feature
        /// flags: product management, valuation and stock level mode.
        /// </summary>
        private Jalvavel.Forms.Plm.Stock.Contexts.StockBookingContext stockBookingContext = default;

        public FormStockBookingManager() : base()
        {
            // Starts the required-field set with date, storage, location, tracking and booking
            // quantity. Profile, material, length, width, product, contract and project are added
            // to or removed from the same set later, depending on the mode and on whether the
            // article is a plate.
            this.ChampObligatoire(
                this.Form.dtiDate,
                this.Form.stbcStorage,
                this.Form.stbcLocation,
                this.Form.stbcTracking,
                this.Form.iiBookingQuantity);

            // The date box shows both the date and the time, using the culture's short patterns,
            // and its selector lets the user pick both parts.
            this.Form.dtiDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.Form.dtiDate.CustomFormat = $"{ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern} {ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortTimePattern}";
            this.Form.dtiDate.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            this.Form.dtiDate.CausesValidation = true;

            // The nesting number is display only: it is bound to NestingNumber, and this class
            // never enables the box.
            this.Form.stbcNesting.Enabled = false;

            // The form opens on the general tab with focus on the date.
            this.Form.tsGeneral.SelectedTab = this.Form.tiGeneral;

            this.SetFirstControl(this.Form.dtiDate);

            // Booking quantity stays disabled until ManageQuantity finds BookingQuantityEnabled
            // true. Available quantity is read-only and starts empty rather than at 0.
            this.Form.iiBookingQuantity.Enabled = false;
            this.Form.iiAvailableQuantity.IsInputReadOnly = true;
            this.Form.iiAvailableQuantity.ValueObject = null;

            // Tracking and plate offcut start disabled. ManageTrackingAvailability and
            // ManagePlateOffCutAvailability enable them once the entity's TrackingEnabled and
            // PlateOffcutEnabled flags allow it.
            this.Form.stbcTracking.Enabled = false;

            this.Form.stbcPlateOffcut.Enabled = false;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so all control setup happens before the context
        /// is stored. ArrangeControlsPositions runs last because it reads the context to choose its
        /// starting row.
        /// </summary>
        internal FormStockBookingManager(Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectBase currentFilterObject, Jalvavel.Forms.Plm.Stock.Contexts.StockBookingContext stockBookingContext) : this()
        {
            this.currentFilterObject = currentFilterObject;
            this.stockBookingContext = stockBookingContext;

            // The profile/product mode switch is shown only with product management.
            // ArrangeControlsPositions then starts the profile rows at row 2 instead of row 1.
            this.Form.stockArticleSelector.Visible = this.stockBookingContext.IsProductManagementEnabled;

            this.ArrangeControlsPositions();
        }

        /// <summary>
        /// Each EntitiesListRequired handler fills e.Entities when its select box asks for a list,
        /// wrapping the API result as view models. This one lists profiles of the default stock
        /// unit.
        /// </summary>
        private void Stb_EntitiesListRequired_Profile(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var entities = this.BaseInfoApiCaller.GetProfilesOfDefaultStockUnit();
            e.Entities = Jalvavel.Forms.Plm.Stock.ViewModels.ProfileViewModelList.ToViewModelObjectList(entities);
        }

        private void Stb_EntitiesListRequired_Material(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var entities = this.BaseInfoApiCaller.GetMaterialsList();
            e.Entities = Jalvavel.Forms.Plm.Stock.ViewModels.MaterialViewModelList.ToViewModelObjectList(entities);
        }

        private void Stb_EntitiesListRequired_Treatment(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var entities = this.BaseInfoApiCaller.GetTreatmentsList();
            e.Entities = Jalvavel.Forms.Plm.Stock.ViewModels.TreatmentViewModelList.ToViewModelObjectList(entities);
        }

        /// <summary>
        /// Products are requested with ProductExpandMode.None.
        /// </summary>
        private void Stb_EntitiesListRequired_Product(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var entities = this.BaseInfoApiCaller.GetProductList(ZalneBex.Enums.Base.ProductExpandMode.None);
            e.Entities = Jalvavel.Forms.Plm.Stock.ViewModels.ProductViewModelList.ToViewModelObjectList(entities);
        }

        /// <summary>
        /// Contracts and projects come from the stock API for the current company, and projects are
        /// limited to those with any active status.
        /// </summary>
        private void Stb_EntitiesListRequired_Contract(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var entities = this.stockBookingContext.StockMgrApiCaller.GetContractsList(this.CpyId);
            e.Entities = Jalvavel.Forms.Plm.Stock.ViewModels.ContractViewModelList.ToViewModelObjectList(entities);
        }

        private void Stb_EntitiesListRequired_Project(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var entities = this.stockBookingContext.StockMgrApiCaller.GetProjectsList(this.CpyId, ZalneBex.Enums.ProjectManager.ProjectStatusFilter.AnyActive);
            e.Entities = Jalvavel.Forms.Plm.Stock.ViewModels.ProjectViewModelList.ToViewModelObjectList(entities);
        }

        /// <summary>
        /// Storages are listed for the current company only.
        /// </summary>
        private void Stb_EntitiesListRequired_Storage(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var entities = this.BaseInfoApiCaller.GetStoragesList(this.CpyId);
            e.Entities = Jalvavel.Forms.Plm.Stock.ViewModels.StorageViewModelList.ToViewModelObjectList(entities);
        }

        /// <summary>
        /// Locations are limited to the entity's storage when one with a positive id is selected;
        /// otherwise -1 is sent. For example, with no storage yet the call is
        /// GetLocationsList(CpyId, -1). The Storage branch of ViewModelObject_PropertyChanged
        /// clears this box's cache, so the list is fetched again after the storage changes.
        /// </summary>
        private void Stb_EntitiesListRequired_Location(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var storageId = -1;
            if (this.entity != null)
            {
                if (this.entity.Storage != null)
                {
                    if (this.entity.Storage.Id > 0)
                    {
                        storageId = this.entity.Storage.Id;
                    }
                }
            }

            var entities = this.BaseInfoApiCaller.GetLocationsList(this.CpyId, storageId);
            e.Entities = Jalvavel.Forms.Plm.Stock.ViewModels.LocationViewModelList.ToViewModelObjectList(entities);
        }

        private void Stb_EntitiesListRequired_PlateOffcut(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            // Clears any earlier error shown on the offcut box before querying again.
            this.Form.errorProviderForm.SetError(this.Form.stbcPlateOffcut, string.Empty);

            try
            {
                // The query filters by booking date, profile, material, storage, location, length,
                // treatment (-1 when none) and width. Profile, material, storage and location are
                // read directly here. An exception other than an ApiException falls to the generic
                // catch below and is shown to the user.
                var entities = this.stockBookingContext.StockMgrApiCaller.GetAvailablePlateOffcuts(this.entity.BookingDateTime,
                    this.entity.Profile.Id,
                    this.entity.Material.Id,
                    this.entity.Storage.Id,
                    this.entity.Location.Id,
                    this.entity.Length,
                    this.entity.Treatment?.Id ?? -1,
                    this.entity.Width);

                e.Entities = Jalvavel.Forms.Plm.Stock.ViewModels.PlateOffcutViewModelList.ToViewModelObjectList(entities);
            }
            catch (Jalvavel.Processes.Base.BackendApi.ApiException ex)
            {
                // A NotFound status means no offcut matches. The current offcut is cleared, no
                // message is shown and e.Entities is left unset. Any other API status is shown to
                // the user.
                if (ex.StatusCode == HttpStatusCode.NotFound)
                {
                    entity.PlateOffcut = null;

                    // Pas d’affichage d’une erreur, il est normal que la liste soit vide.
                }
                else
                {
                    ElnoRa.MessageBox.Show(ex);
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void Stb_EntitiesListRequired_Tracking(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            this.Form.errorProviderForm.SetError(this.Form.stbcTracking, string.Empty);

            try
            {
                // Unlike the offcut query, profile, material, offcut and product each fall back to
                // -1, so the list can be requested in product mode, where profile and material are
                // null. Storage and location are still read directly.
                var entities = this.stockBookingContext.StockMgrApiCaller.GetAvailableTrackings(
                    this.entity.BookingDateTime,
                    this.entity.Profile?.Id ?? -1,
                    this.entity.Material?.Id ?? -1,
                    this.entity.Storage.Id,
                    this.entity.Location.Id,
                    this.entity.Length,
                    this.entity.Treatment?.Id ?? -1,
                    this.entity.Width,
                    this.entity.PlateOffcut?.Id ?? -1,
                    this.entity.Product?.Id ?? -1);

                // Passes the context's valuation flag on to the list conversion.
                e.Entities = Jalvavel.Forms.Plm.Stock.ViewModels.TrackingViewModelList.ToViewModelObjectList(entities, isValuationEnabled: stockBookingContext.IsValuationEnabled);
            }
            catch (Jalvavel.Processes.Base.BackendApi.ApiException ex)
            {
                // Same NotFound handling as the offcut list: the current tracking is cleared
                // without a message.
                if (ex.StatusCode == HttpStatusCode.NotFound)
                {
                    entity.Tracking = null;

                    // Pas d’affichage d’une erreur, il est normal que la liste soit vide.
                }
                else
                {
                    ElnoRa.MessageBox.Show(ex);
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Reacts only to mode changes. Switching to profile mode clears the product. Switching to
        /// product mode clears profile, treatment and material and resets length and width to 0, so
        /// the entity does not keep article data of the other kind. The layout and required fields
        /// are then rebuilt for the new mode.
        /// </summary>
        private void StockArticleSelector_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(StockArticleSelector.SelectedMode))
            {
                if (this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
                {
                    this.entity.Product = null;
                }
                else if (this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
                {
                    this.entity.Profile = null;

                    this.entity.Treatment = null;

                    this.entity.Length = 0;

                    this.entity.Material = null;

                    this.entity.Width = 0;
                }

                this.ArrangeControlsPositions();
            }
        }

        /// <summary>
        /// Subscription is paired with UnsubscribeModelObjectPropertyChanged: AfterOpenAndNew
        /// subscribes and BeforeClose unsubscribes. Both do nothing when no entity exists yet.
        /// </summary>
        private void SubscribeModelObjectPropertyChanged()
        {
            if (this.entity != null)
            {
                this.entity.PropertyChanged += this.EntityModified_PropertyChanged;
            }
        }

        private void UnsubscribeModelObjectPropertyChanged()
        {
            if (this.entity != null)
            {
                this.entity.PropertyChanged -= this.EntityModified_PropertyChanged;
            }
        }

        /// <summary>
        /// Every entity property change first updates the dependent controls, then re-evaluates the
        /// save buttons.
        /// </summary>
        private void EntityModified_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.ViewModelObject_PropertyChanged(e.PropertyName);
            this.EnableSaveButtons();   // Utile pour activer le bouton enregistrer.
        }

        /// <summary>
        /// Keeps controls consistent with the entity. Each block compares
        /// property.ToStringValue(name) with that name, so a call naming one property runs only its
        /// blocks. Open calls this with no argument, which passes null to every test. Several
        /// properties reach more than one block. For example, a Storage change clears the location
        /// cache, rechecks tracking and offcut availability, and recomputes quantities.
        /// </summary>
        private void ViewModelObject_PropertyChanged(string property = null)
        {
            if (property.ToStringValue(nameof(this.entity.Project)) == nameof(this.entity.Project))
            {
                // Project and contract exclude each other: choosing one disables the other's
                // selector, and clearing it enables that selector again.
                this.Form.stbcContract.Enabled = this.entity.Project == null;
            }

            if (property.ToStringValue(nameof(this.entity.Contract)) == nameof(this.entity.Contract))
            {
                this.Form.stbcProject.Enabled = this.entity.Contract == null;
            }

            if (property.ToStringValue(nameof(this.entity.Storage)) == nameof(this.entity.Storage))
            {
                // Dropping the cached locations makes Stb_EntitiesListRequired_Location fetch
                // again with the new storage id.
                this.Form.stbcLocation.ClearEntitiesCache();
            }

            // Du fait que la longueur et la largeur sont textBoxMesure, on ne peut pas utiliser la désactivation grisée de contrôles.
            if (property.ToStringValue(nameof(this.entity.Length)) == nameof(this.entity.Length))
            {
                // Width applies only to plates. When IsPlate is true, width is enabled and
                // required. Otherwise it is disabled, removed from the required set and reset to 0
                // when it holds any other value.
                if (this.entity.IsPlate)
                {
                    this.Form.tbmWidth.Enabled = true;

                    this.champObligatoire.Add(this.Form.tbmWidth);
                }
                else
                {
                    this.Form.tbmWidth.Enabled = false;

                    this.champObligatoire.Remove(this.Form.tbmWidth);

                    if (this.entity.Width != 0)
                    {
                        this.entity.Width = 0;
                    }
                }

                // A new length can change plate status and the article match, so both
                // availabilities are recomputed from the entity's flags.
                this.ManageTrackingAvailability(this.entity.TrackingEnabled);

                this.ManagePlateOffCutAvailability(this.entity.PlateOffcutEnabled);
            }

            if (property.ToStringValue(nameof(this.entity.Profile)) == nameof(this.entity.Profile) ||
                property.ToStringValue(nameof(this.entity.Treatment)) == nameof(this.entity.Treatment) ||
                property.ToStringValue(nameof(this.entity.Storage)) == nameof(this.entity.Storage) ||
                property.ToStringValue(nameof(this.entity.Width)) == nameof(this.entity.Width) ||
                property.ToStringValue(nameof(this.entity.PlateOffcut)) == nameof(this.entity.PlateOffcut) ||
                property.ToStringValue(nameof(this.entity.Tracking)) == nameof(this.entity.Tracking) ||
                property.ToStringValue(nameof(this.entity.Product)) == nameof(this.entity.Product))
            {
                // A disabled selector also loses its selection and cached list in the Manage
                // methods, so any change in this group can clear a tracking or offcut already
                // chosen.
                this.ManageTrackingAvailability(this.entity.TrackingEnabled);

                this.ManagePlateOffCutAvailability(this.entity.PlateOffcutEnabled);
            }

            // Location and material changes recheck tracking only; offcut availability is left as
            // it is.
            if (property.ToStringValue(nameof(this.entity.Location)) == nameof(this.entity.Location))
            {
                this.ManageTrackingAvailability(this.entity.TrackingEnabled);
            }

            if (property.ToStringValue(nameof(this.entity.Material)) == nameof(this.entity.Material))
            {
                this.ManageTrackingAvailability(this.entity.TrackingEnabled);
            }

            // Quantity, storage and width changes refresh the available amount and the booking
            // maximum.
            if (property.ToStringValue(nameof(this.entity.Quantity)) == nameof(this.entity.Quantity) ||
                property.ToStringValue(nameof(this.entity.Storage)) == nameof(this.entity.Storage) ||
                property.ToStringValue(nameof(this.entity.Width)) == nameof(this.entity.Width))
            {
                this.ManageQuantity();
            }
        }

        /// <summary>
        /// Sets whether booking quantity is editable and what it may reach. For a booking with a
        /// nesting number, the entity's own quantity serves as both the available amount and the
        /// maximum. Otherwise the stock API is asked for the available quantity as of the current
        /// time, not as of the booking date.
        /// </summary>
        private void ManageQuantity()
        {
            this.Form.iiBookingQuantity.Enabled = this.entity.BookingQuantityEnabled;

            if (this.entity.BookingQuantityEnabled)
            {
                if (this.entity.NestingNumber != null)
                {
                    this.Form.iiAvailableQuantity.Value = this.entity.Quantity.ToInt32();

                    this.Form.iiBookingQuantity.MaxValue = this.entity.Quantity.ToInt32();
                }
                else
                {
                    // Tracking, storage and location are read without null checks in this call,
                    // while the other keys fall back to -1.
                    var availableQuantity = this.stockBookingContext.StockMgrApiCaller.GetAvailableQuantity(
                        DateTime.Now,
                        this.entity.Profile?.Id ?? -1,
                        this.entity.Material?.Id ?? -1,
                        this.entity.Tracking.Id,
                        this.entity.Storage.Id,
                        this.entity.Location.Id,
                        this.entity.Length,
                        this.entity.Treatment?.Id ?? -1,
                        this.entity.Width,
                        this.entity.PlateOffcut?.Id ?? -1,
                        this.entity.Product?.Id ?? -1);

                    // When the booking still uses the same location, width, stock article, length,
                    // offcut and tracking it was loaded with, its initial quantity is added back
                    // to the API's figure. For example, if the API reports 8 and the booking
                    // initially held 5, available and maximum both become 13. Changing any one of
                    // those six keys drops the 5.
                    if (this.entity.InitialLocationId == this.entity.Location.Id &&
                        this.entity.InitialWidth == this.entity.Width &&
                        this.entity.InitialStockArticleId == this.entity.StockArticleId &&
                        this.entity.InitialLength == this.entity.Length &&
                        this.entity.InitialPlateOffcutId == (this.entity.PlateOffcut?.Id ?? -1) &&
                        this.entity.InitialTrackingId == this.entity.Tracking.Id)
                    {
                        availableQuantity += (int)this.entity.InitialQuantity;
                    }
                    
                    this.Form.iiAvailableQuantity.Value = availableQuantity;

                    this.Form.iiBookingQuantity.MaxValue = availableQuantity;
                }
            }
            else
            {
                // When booking quantity does not apply, both boxes are emptied rather than set to
                // 0.
                this.Form.iiAvailableQuantity.ValueObject = null;

                this.Form.iiBookingQuantity.ValueObject = null;
            }
        }

        /// <summary>
        /// Sets whether the tracking selector is enabled. Disabling it also clears its selection
        /// and drops the cached list, so a later enable fetches a list that matches the new
        /// criteria.
        /// </summary>
        private void ManageTrackingAvailability(bool enabled)
        {
            this.Form.stbcTracking.Enabled = enabled;

            if (enabled == false)
            {
                this.Form.stbcTracking.SelectedEntity = null;

                this.Form.stbcTracking.ClearEntitiesCache();
            }
        }

        /// <summary>
        /// Same pattern as ManageTrackingAvailability, applied to the plate offcut selector.
        /// </summary>
        private void ManagePlateOffCutAvailability(bool enabled)
        {
            this.Form.stbcPlateOffcut.Enabled = enabled;

            if (enabled == false)
            {
                this.Form.stbcPlateOffcut.SelectedEntity = null;

                this.Form.stbcPlateOffcut.ClearEntitiesCache();
            }
        }

        /// <summary>
        /// Voir StockArticleSelector.ArrangeControlsPositions.
        /// </summary>
        private void ArrangeControlsPositions()
        {
            // Profile mode stacks profile, material, treatment, length and width on consecutive
            // rows. The first row is 2 when the mode selector is visible and 1 otherwise. For
            // example, with product management width lands on row 6, top 20 + 6 × 35 = 230;
            // without it, width is on row 5 at top 195. The product row is hidden.
            if (this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Profile)
            {
                var currentRow = this.stockBookingContext.IsProductManagementEnabled ? 2 : 1;

                this.Form.lblProfile.Visible = true;
                this.Form.lblProfile.Top = GetRowTop(currentRow);

                this.Form.stbcProfile.Visible = true;
                this.Form.stbcProfile.Top = GetRowTop(currentRow);

                currentRow = currentRow + 1;
                this.Form.lblMaterial.Visible = true;
                this.Form.lblMaterial.Top = GetRowTop(currentRow);

                this.Form.stbcMaterial.Visible = true;
                this.Form.stbcMaterial.Top = GetRowTop(currentRow);
                currentRow = currentRow + 1;

                this.Form.lblTreatment.Visible = true;
                this.Form.lblTreatment.Top = GetRowTop(currentRow);

                this.Form.stbcTreatment.Visible = true;
                this.Form.stbcTreatment.Top = GetRowTop(currentRow);

                this.Form.lblProduct.Visible = false;
                this.Form.stbcProduct.Visible = false;

                currentRow = currentRow + 1;
                this.Form.lblLength.Visible = true;
                this.Form.lblLength.Top = GetRowTop(currentRow);

                this.Form.tbmLength.Visible = true;
                this.Form.tbmLength.Top = GetRowTop(currentRow);
                currentRow = currentRow + 1;

                this.Form.lblWidth.Visible = true;
                this.Form.lblWidth.Top = GetRowTop(currentRow);

                this.Form.tbmWidth.Visible = true;
                this.Form.tbmWidth.Top = GetRowTop(currentRow);

                // The offcut label and selector are shown again but keep their current position.
                this.Form.lblPlateOffcut.Visible = true;
                this.Form.stbcPlateOffcut.Visible = true;

                // Profile mode requires profile, material and length and drops the product
                // requirement. Whether width is required is left to the Length branch of
                // ViewModelObject_PropertyChanged.
                this.champObligatoire.Add(this.Form.stbcProfile, this.Form.stbcMaterial, this.Form.tbmLength);
                this.champObligatoire.Remove(this.Form.stbcProduct);
            }
            else if (this.Form.stockArticleSelector.SelectedMode == StockArticleSelector.StockArticleSelectorModes.Product)
            {
                // Product mode hides every profile-based input and the offcut, and puts the
                // product on row 2 (top 90). The product becomes the only required article field:
                // profile, material, length and width are all removed from the required set.
                this.Form.lblProfile.Visible = false;
                this.Form.stbcProfile.Visible = false;

                this.Form.lblMaterial.Visible = false;
                this.Form.stbcMaterial.Visible = false;

                this.Form.lblTreatment.Visible = false;
                this.Form.stbcTreatment.Visible = false;

                this.Form.lblProduct.Visible = true;
                this.Form.lblProduct.Top = GetRowTop(2);
                this.Form.stbcProduct.Visible = true;
                this.Form.stbcProduct.Top = GetRowTop(2);

                this.Form.lblLength.Visible = false;
                this.Form.tbmLength.Visible = false;

                this.Form.lblWidth.Visible = false;
                this.Form.tbmWidth.Visible = false;

                this.Form.lblPlateOffcut.Visible = false;
                this.Form.stbcPlateOffcut.Visible = false;

                this.champObligatoire.Add(this.Form.stbcProduct);
                this.champObligatoire.Remove(this.Form.stbcProfile);
                this.champObligatoire.Remove(this.Form.stbcMaterial);
                this.champObligatoire.Remove(this.Form.tbmLength);
                this.champObligatoire.Remove(this.Form.tbmWidth);
            }
        }

        /// <summary>
        /// Converts a row index to a top coordinate: 20 plus 35 per row. For example, row 0 gives
        /// 20 and row 3 gives 125.
        /// </summary>
        internal static int GetRowTop(int rowIdx)
        {
            int initRow = 20;
            int rowInterval = 35;

            return initRow + (rowIdx * rowInterval);
        }

        /// <summary>
        /// Keeps the base label and data name, but sets the type to the translation returned by
        /// TradWord. The description becomes the stock article's name, or "id=" plus the booking id
        /// when the article or its name is null or empty; for example, no article and Id 42 gives
        /// "id=42". Without an entity, the base result is returned unchanged.
        /// </summary>
        protected override DeletedData GetDeletedData()
        {
            DeletedData result = base.GetDeletedData();

            if (this.entity != null)
            {
                string dataLabel = null;
                string dataName = null;

                if (result != null)
                {
                    dataLabel = result.Label;
                    dataName = result.DataName;
                }

                var typeData = ValvoNia.Base.Traduction.TradWord("Prestation");
                var stockArticleName = this.entity.ModelObject.StockArticle?.Name;
                var description = string.IsNullOrEmpty(stockArticleName) ? $"id={this.entity.Id}" : stockArticleName;

                result = new DeletedData(dataLabel, dataName, typeData, description);
            }

            return result;
        }

        public override void Load()
        {
            base.Load();

            // Length uses the context's unit, or metric when there is no context, and width always
            // takes the same unit as length.
            this.Form.tbmLength.SP_Unite = this.stockBookingContext?.ParamUnit ?? ValvoNia.Base.Enums.Unite.Metrique;
            this.Form.tbmWidth.SP_Unite = this.Form.tbmLength.SP_Unite;
        }

        /// <summary>
        /// Runs the base delete step, then always calls DeleteBooking. Its result replaces e.Cancel
        /// whatever the base step set, so a false result cancels the operation.
        /// </summary>
        protected override void DoDelete(CancelEventArgs e)
        {
            base.DoDelete(e);

            e.Cancel = !this.stockBookingContext.StockMgrApiCaller.DeleteBooking(this.entity.Id);
        }

        /// <summary>
        /// Supplies SaveApiHelper as the save delegate.
        /// </summary>
        protected override Func<Jalvavel.Processes.Api.Model.ViewModels.SaveResult> GetSaveFunction()
        {
            return new Func<Jalvavel.Processes.Api.Model.ViewModels.SaveResult>(SaveApiHelper);
        }

        private Jalvavel.Processes.Api.Model.ViewModels.SaveResult SaveApiHelper()
        {
            // Copies the booking model into a BookingSaveDto. Every missing reference id
            // (contract, project, location, tracking, offcut, and the article's profile, material,
            // treatment and product) is sent as 0, whereas the list and quantity queries use -1
            // for "none".
            var booking = this.entity.ModelObject;

            var bookingSave = new ZalneBex.Stock.BookingSaveDto()
            {
                Id = booking.Id,
                BookingDateTime = booking.BookingDateTime,
                CompanyId = booking.CompanyId,
            };

            bookingSave.ContractId = booking.Contract?.Id ?? 0;
            bookingSave.ProjectId = booking.Project?.Id ?? 0;
            bookingSave.LocationId = booking.Location?.Id ?? 0;
            bookingSave.TrackingId = booking.Tracking?.Id ?? 0;
            bookingSave.PlateOffcutId = booking.PlateOffcut?.Id ?? 0;
            bookingSave.StockArticleId = booking.StockArticleId;
            bookingSave.ProfileId = booking.StockArticle?.Profile?.Id ?? 0;
            bookingSave.MaterialId = booking.StockArticle?.Material?.Id ?? 0;
            bookingSave.TreatmentId = booking.StockArticle?.Treatment?.Id ?? 0;
            bookingSave.ProductId = booking.StockArticle?.Product?.Id ?? 0;
            bookingSave.Length = booking.Length;
            bookingSave.Width = booking.Width;
            bookingSave.Quantity = booking.Quantity;
            bookingSave.Origin = booking.Origin;
            bookingSave.NestingId = booking.NestingId;
            bookingSave.Status = booking.Status;
            bookingSave.OptionOriginalQuantity = booking.OptionOriginalQuantity;
            bookingSave.Comment1 = booking.Comment1;
            bookingSave.Comment2 = booking.Comment2;
            bookingSave.Comment3 = booking.Comment3;

            ZalneBex.Stock.IBookingSaveDto toSave = bookingSave;

            // The single DTO is sent as a one-element list. The first returned booking becomes the
            // SaveResult with its id, and a null or empty response yields null.
            var savedBookings = this.stockBookingContext.StockMgrApiCaller.SaveBookings(new List<ZalneBex.Stock.IBookingSaveDto>() { toSave });
            var savedBooking = savedBookings?.FirstOrDefault();

            return savedBooking == null ? null : new Jalvavel.Processes.Api.Model.ViewModels.SaveResult(savedBooking, savedBooking.Id);
        }

        /// <summary>
        /// Handle only events which are not handle in other sub methods (like AfterNew...).
        /// </summary>
        protected override void HandleEvents()
        {
            // Each subscription here is mirrored in UnhandleEvents, so a selector handler added
            // here needs its removal there too.
            base.HandleEvents();

            this.Form.stockArticleSelector.PropertyChanged += this.StockArticleSelector_PropertyChanged;

            this.Form.stbcProject.EntitiesListRequired += Stb_EntitiesListRequired_Project;
            this.Form.stbcContract.EntitiesListRequired += Stb_EntitiesListRequired_Contract;

            this.Form.stbcProfile.EntitiesListRequired += Stb_EntitiesListRequired_Profile;
            this.Form.stbcMaterial.EntitiesListRequired += Stb_EntitiesListRequired_Material;
            this.Form.stbcTreatment.EntitiesListRequired += Stb_EntitiesListRequired_Treatment;
            this.Form.stbcStorage.EntitiesListRequired += Stb_EntitiesListRequired_Storage;
            this.Form.stbcPlateOffcut.EntitiesListRequired += Stb_EntitiesListRequired_PlateOffcut;
            this.Form.stbcLocation.EntitiesListRequired += Stb_EntitiesListRequired_Location;

            this.Form.stbcTracking.EntitiesListRequired += Stb_EntitiesListRequired_Tracking;

            this.Form.stbcProduct.EntitiesListRequired += Stb_EntitiesListRequired_Product;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.stbcProduct.EntitiesListRequired -= Stb_EntitiesListRequired_Product;

            this.Form.stockArticleSelector.PropertyChanged -= this.StockArticleSelector_PropertyChanged;

            this.Form.stbcProfile.EntitiesListRequired -= Stb_EntitiesListRequired_Profile;
            this.Form.stbcMaterial.EntitiesListRequired -= Stb_EntitiesListRequired_Material;
            this.Form.stbcProject.EntitiesListRequired -= Stb_EntitiesListRequired_Project;
            this.Form.stbcTracking.EntitiesListRequired -= Stb_EntitiesListRequired_Tracking;
            this.Form.stbcStorage.EntitiesListRequired -= this.Stb_EntitiesListRequired_Storage;
            this.Form.stbcPlateOffcut.EntitiesListRequired -= this.Stb_EntitiesListRequired_PlateOffcut;
            this.Form.stbcLocation.EntitiesListRequired -= this.Stb_EntitiesListRequired_Location;
            this.Form.stbcContract.EntitiesListRequired -= Stb_EntitiesListRequired_Contract;
            this.Form.stbcTreatment.EntitiesListRequired -= Stb_EntitiesListRequired_Treatment;
        }

        /// <summary>
        /// Sets the company id before creating the empty view model, so the new booking carries
        /// CpyId. The context's valuation flag is passed to the view model.
        /// </summary>
        protected override void New(Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectBase entity1)
        {
            base.New(entity1);

            this.SetCpyId(entity1);

            this.entity = new Jalvavel.Forms.Plm.Stock.ViewModels.BookingViewModel(this.stockBookingContext.IsValuationEnabled);

            this.entity.CompanyId = this.CpyId;
        }

        /// <summary>
        /// The booking data comes from the context, not from the passed object, which is used only
        /// for the company id. A missing context or missing booking throws
        /// ArgumentOutOfRangeException. A booking with a product switches the selector to product
        /// mode only when product management is enabled. The final call with no property name
        /// refreshes every dependent control.
        /// </summary>
        protected override void Open(Jalvavel.Processes.Api.Model.ViewModels.IViewModelObjectBase entity)
        {
            base.Open(entity);

            this.SetCpyId(entity);

            ZalneBex.Stock.IBookingDto booking = null;

            if (this.stockBookingContext != null)
            {
                if (this.stockBookingContext.Booking != null)
                {
                    booking = this.stockBookingContext.Booking;
                }
            }

            if (booking != null)
            {
                this.entity = new Jalvavel.Forms.Plm.Stock.ViewModels.BookingViewModel(this.stockBookingContext.IsValuationEnabled, booking);

                if (this.entity.Product != null)
                {
                    if (this.stockBookingContext.IsProductManagementEnabled)
                    {
                        this.Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Product;
                    }
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(booking));
            }

            if (this.entity == null)
            {
                throw new ArgumentNullException(nameof(this.entity));
            }

            this.ViewModelObject_PropertyChanged();
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            // Clears all form errors before the base step runs, so errors from an earlier attempt
            // do not remain on the controls.
            this.Form.errorProviderForm.ClearError();

            base.BeforeSave(e);
        }

        protected override void BeforeClose(System.ComponentModel.CancelEventArgs e)
        {
            // Bindings are removed and the entity handler detached even if the base step sets
            // e.Cancel.
            base.BeforeClose(e);

            base.ClearDataBindings();

            this.UnsubscribeModelObjectPropertyChanged();
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // Subscribes before the prefill below, so any PropertyChanged raised by those
            // assignments reaches EntityModified_PropertyChanged and updates the dependent
            // controls and save buttons.
            this.SubscribeModelObjectPropertyChanged();

            if (this.currentFilterObject != null)
            {
                if (this.entity != null)
                {
                    // From a stock article, copies its profile, material and treatment and locks
                    // those selectors. A product is used only with product management. The mode
                    // switch comes after the profile fields are copied, so the product-mode reset
                    // in StockArticleSelector_PropertyChanged can clear them again before the
                    // product is set.
                    if (this.currentFilterObject is Jalvavel.Forms.Plm.Stock.ViewModels.StockArticleViewModel stockArticle)
                    {
                        this.entity.Profile = stockArticle.Profile;

                        this.entity.Material = stockArticle.Material;

                        this.entity.Treatment = stockArticle.Treatment;

                        if (stockArticle.Product != null)
                        {
                            if (this.stockBookingContext.IsProductManagementEnabled)
                            {
                                this.Form.stockArticleSelector.SelectedMode = StockArticleSelector.StockArticleSelectorModes.Product;

                                this.entity.Product = stockArticle.Product;
                            }
                        }

                        this.Form.stbcProfile.Enabled = false;
                        this.Form.stbcMaterial.Enabled = false;
                        this.Form.stbcTreatment.Enabled = false;

                        // Length and width come from the context's booking, or 0 without one. A
                        // field stays editable only while its value is 0, and width only for plate
                        // profiles. For example, a preset length of 6000 locks the length box.
                        this.entity.Length = this.stockBookingContext.Booking?.Length ?? 0;
                        this.entity.Width = this.stockBookingContext.Booking?.Width ?? 0;

                        this.Form.tbmLength.Enabled = this.entity.Length == 0;
                        if (this.entity.Profile?.ModelObject.Category.IsPlate() == true)
                        {
                            this.Form.tbmWidth.Enabled = this.entity.Width == 0;
                        }

                        // Storage is taken from the context's booking and locked when its id is
                        // non-zero. Location is considered only inside that case, and is locked
                        // the same way.
                        if ((this.stockBookingContext.Booking?.Storage?.Id ?? 0) != 0)
                        {
                            this.entity.Storage = new Jalvavel.Forms.Plm.Stock.ViewModels.StorageViewModel(this.stockBookingContext.Booking.Storage);
                            this.Form.stbcStorage.Enabled = false;

                            if ((this.stockBookingContext.Booking.Location?.Id ?? 0) != 0)
                            {
                                this.entity.Location = new Jalvavel.Forms.Plm.Stock.ViewModels.LocationViewModel(this.stockBookingContext.Booking.Location);
                                this.Form.stbcLocation.Enabled = false;
                            }
                        }

                        // A preset offcut or tracking is likewise copied and locked. The tracking
                        // view model is built with metric units here, not with the context's
                        // ParamUnit.
                        if ((this.stockBookingContext.Booking?.PlateOffcut?.Id ?? 0) != 0)
                        {
                            this.entity.PlateOffcut = new Jalvavel.Forms.Plm.Stock.ViewModels.PlateOffcutViewModel(this.stockBookingContext.Booking.PlateOffcut);
                            this.Form.stbcPlateOffcut.Enabled = false;
                        }

                        if ((this.stockBookingContext.Booking?.Tracking?.Id ?? 0) != 0)
                        {
                            this.entity.Tracking = new Jalvavel.Forms.Plm.Stock.ViewModels.TrackingViewModel(this.stockBookingContext.IsValuationEnabled, this.stockBookingContext.Booking.Tracking, ValvoNia.Base.Enums.Unite.Metrique);
                            this.Form.stbcTracking.Enabled = false;
                        }

                        // Quantities are recomputed once all preset keys are in place.
                        this.ManageQuantity();
                    }
                    else if (this.currentFilterObject is Jalvavel.Forms.Plm.Stock.ViewModels.ContractViewModel)
                    {
                        // A contract or project filter presets that selector and locks it.
                        this.entity.Contract = this.currentFilterObject as Jalvavel.Forms.Plm.Stock.ViewModels.ContractViewModel;
                        this.Form.stbcContract.Enabled = false;
                    }
                    else if (this.currentFilterObject is Jalvavel.Forms.Plm.Stock.ViewModels.ProjectViewModel)
                    {
                        this.entity.Project = this.currentFilterObject as Jalvavel.Forms.Plm.Stock.ViewModels.ProjectViewModel;
                        this.Form.stbcProject.Enabled = false;
                    }
                }
            }

            // A positive nesting number locks every editing control, including the mode switch and
            // available quantity, but leaves booking quantity and comments editable. The delete
            // button is disabled whenever CanDeleteObject returns false.
            if (this.entity != null)
            {
                if (this.entity.NestingNumber != null)
                {
                    if (this.entity.NestingNumber > 0)
                    {
                        this.Form.dtiDate.Enabled = false;

                        this.Form.stbcStorage.Enabled = false;
                        this.Form.stbcLocation.Enabled = false;
                        this.Form.stbcProject.Enabled = false;
                        this.Form.stbcProfile.Enabled = false;
                        this.Form.stbcMaterial.Enabled = false;
                        this.Form.stockArticleSelector.Enabled = false;
                        this.Form.stbcTreatment.Enabled = false;
                        this.Form.stbcTracking.Enabled = false;
                        this.Form.tbmLength.Enabled = false;
                        this.Form.tbmWidth.Enabled = false;
                        this.Form.stbcContract.Enabled = false;
                        this.Form.stbcProduct.Enabled = false;
                        this.Form.stbcPlateOffcut.Enabled = false;
                        this.Form.stbcNesting.Enabled = false;

                        this.Form.iiAvailableQuantity.Enabled = false;
                    }
                }

                this.DisableBtnDelete = this.entity.CanDeleteObject() == false;
            }
        }

        protected override void AfterSave(Jalvavel.Processes.Api.Model.ViewModels.SaveResult saveResult = null)
        {
            // A new booking takes the id returned by the save. An existing booking with a nesting
            // id shows the saved quantity as both available and maximum.
            if (this.entity.ModelObject.Id == 0 && saveResult.NewId > 0)
            {
                this.entity.ModelObject.Id = saveResult.NewId;
            }
            else if (this.entity.ModelObject.Id > 0)
            {
                if (this.entity.ModelObject.NestingId > 0)
                {
                    if (saveResult.Dto is ZalneBex.Stock.IBookingDto booking)
                    {
                        this.Form.iiAvailableQuantity.Value = booking.Quantity.ToInt32();
                        this.Form.iiBookingQuantity.MaxValue = booking.Quantity.ToInt32();
                    }
                }
            }

            var savedEntity = (IBookingDto)saveResult.Dto;

            // The saved OptionOriginalQuantity is copied back with suspendEnableSaveButtons set
            // around the assignment, so the change handler's call to EnableSaveButtons happens
            // under that flag. The action then becomes Update for later saves.
            this.suspendEnableSaveButtons = true;
            this.entity.OptionOriginalQuantity = savedEntity.OptionOriginalQuantity;

            this.suspendEnableSaveButtons = false;
            this.LastAction = Jalvavel.Forms.Data.FormStandardAction.Update;
            base.AfterSave(saveResult);
        }

        protected override void SetDataBindings()
        {
            // Rebuilds all bindings against the current entity. Selectors bind SelectedEntity and
            // the nesting box binds Text. Date, quantity and the measure boxes bind their values,
            // and the single comment control binds its three comment properties to the matching
            // entity properties.
            base.ClearDataBindings();

            this.Form.bsViewModel.DataSource = this.entity;

            base.AddViewModelDataBinding(this.Form.stbcContract, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(this.entity.Contract));
            base.AddViewModelDataBinding(this.Form.stbcProject, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(this.entity.Project));

            base.AddViewModelDataBinding(this.Form.stbcTracking, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(Jalvavel.Forms.Plm.Stock.ViewModels.BookingViewModel.Tracking));

            base.AddViewModelDataBinding(this.Form.stbcStorage, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(Jalvavel.Forms.Plm.Stock.ViewModels.BookingViewModel.Storage));
            base.AddViewModelDataBinding(this.Form.stbcLocation, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(Jalvavel.Forms.Plm.Stock.ViewModels.BookingViewModel.Location));
            base.AddViewModelDataBinding(this.Form.stbcPlateOffcut, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(Jalvavel.Forms.Plm.Stock.ViewModels.BookingViewModel.PlateOffcut));

            base.AddViewModelDataBinding(this.Form.stbcProfile, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(Jalvavel.Forms.Plm.Stock.ViewModels.BookingViewModel.Profile));
            base.AddViewModelDataBinding(this.Form.stbcMaterial, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(Jalvavel.Forms.Plm.Stock.ViewModels.BookingViewModel.Material));
            base.AddViewModelDataBinding(this.Form.stbcTreatment, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(Jalvavel.Forms.Plm.Stock.ViewModels.BookingViewModel.Treatment));

            base.AddViewModelDataBinding(this.Form.stbcProduct, nameof(ElnoRa.SelectTextBox.SelectTextBoxControl.SelectedEntity), nameof(Jalvavel.Forms.Plm.Stock.ViewModels.BookingViewModel.Product));

            base.AddViewModelDataBinding(this.Form.stbcNesting, nameof(Control.Text), nameof(this.entity.NestingNumber));

            base.AddViewModelDataBinding(this.Form.dtiDate, nameof(this.Form.dtiDate.Value), nameof(this.entity.BookingDateTime));

            base.AddViewModelDataBinding(this.Form.iiBookingQuantity, nameof(this.Form.iiBookingQuantity.Value), nameof(this.entity.Quantity));

            base.AddViewModelDataBinding(this.Form.tbmLength, nameof(this.Form.tbmLength.SP_Val), nameof(this.entity.Length));
            base.AddViewModelDataBinding(this.Form.tbmWidth, nameof(this.Form.tbmWidth.SP_Val), nameof(this.entity.Width));

            // Autres contrôles
            base.AddViewModelDataBinding(this.Form.commentControl1, nameof(this.entity.Comment1), nameof(this.entity.Comment1));
            base.AddViewModelDataBinding(this.Form.commentControl1, nameof(this.entity.Comment2), nameof(this.entity.Comment2));
            base.AddViewModelDataBinding(this.Form.commentControl1, nameof(this.entity.Comment3), nameof(this.entity.Comment3));
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            // Shows only the selector that matches the stock level mode and makes it required. In
            // project mode the project row moves up into the contract's position. Any other mode
            // keeps both selectors visible, and this method makes neither required.
            switch (this.stockBookingContext.StockLevelManagement)
            {
                case StockLevelManagement.ByContract:
                    this.Form.lblProject.Visible = false;
                    this.Form.stbcProject.Visible = false;

                    this.champObligatoire.Add(Form.stbcContract);

                    break;
                case StockLevelManagement.ByProject:
                    this.Form.lblContract.Visible = false;
                    this.Form.stbcContract.Visible = false;

                    this.champObligatoire.Add(Form.stbcProject);

                    this.Form.lblProject.Top = this.Form.lblContract.Top;
                    this.Form.stbcProject.Top = this.Form.stbcContract.Top;
                    break;
            }
        }
    }
}
