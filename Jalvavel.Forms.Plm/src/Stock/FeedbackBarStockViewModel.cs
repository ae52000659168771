using System;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Controls;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Base;
using ZalneBex.Enums.Feedback;
using ZalneBex.Feedback;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// View model over one automatic stock feedback entry for a cut bar; every column reads through
    /// to the wrapped dto, and only Status, OutputStockLevel and Selected can change.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, DisplayName={this.DisplayName}, OutputLength={this.OutputLength}")]
    internal class FeedbackBarStockViewModel : ViewModelObjectBase<IFeedbackBarStockDto>, IReadOnlyPropertyObject
    {
        /// <summary>
        /// Set from outside; when set, its IsReadOnly and RaiseListChangedEvents flags govern
        /// editing and change notification for this row.
        /// </summary>
        private FeedbackBarStockViewModelList viewModelList;
        private IFeedbackBarStockDto feedbackBarStockDto;
        private ProjectViewModel projectViewModel;
        private ContractViewModel contractViewModel;
        /// <summary>
        /// Built lazily from the dto's output stock level and replaced directly by the
        /// OutputStockLevel setter, so the cached object and the dto stay in step.
        /// </summary>
        private StockLevelViewModel outputStockLevelViewModel;
        /// <summary>
        /// Built once, the first time Status reads OutputMissing, and then kept even if the status
        /// changes later.
        /// </summary>
        private SuperTooltipInfo superStatus;
        private readonly bool isValuationEnabled;
        private bool selected;
        /// <summary>
        /// Gets or sets the view model list.
        /// </summary>
        /// <value>
        /// The view model list.
        /// </value>
        internal FeedbackBarStockViewModelList ViewModelList { get => viewModelList; set => viewModelList = value; }
        #region IReadOnlyPropertyObject
        /// <summary>
        /// Gets a value indicating whether this instance has error.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has error; otherwise, <c>false</c>.
        /// </value>
        public bool HasError => false;
        #endregion

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public override int Id
        {
            get
            {
                // The row is identified by FfcId, not by any id of the output stock.
                return this.ModelObject.FfcId;
            }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                return this.ModelObject.NestingName;
            }
        }

        /// <summary>
        /// Gets the name of the ws.
        /// </summary>
        /// <value>
        /// The name of the ws.
        /// </value>
        public string WsName
        {
            get
            {
                return this.ModelObject.WsName;
            }
        }

        /// <summary>
        /// Gets the date time.
        /// </summary>
        /// <value>
        /// The date time.
        /// </value>
        public DateTime DateTime
        {
            get
            {
                return this.ModelObject.DateTime;
            }
        }

        /// <summary>
        /// Gets the name of the profile.
        /// </summary>
        /// <value>
        /// The name of the profile.
        /// </value>
        public string ProfileName
        {
            get
            {
                return this.ModelObject.ProfileName;
            }
        }

        /// <summary>
        /// Gets the name of the material.
        /// </summary>
        /// <value>
        /// The name of the material.
        /// </value>
        public string MaterialName
        {
            get
            {
                return this.ModelObject.MaterialName;
            }
        }

        /// <summary>
        /// Gets the name of the treatment.
        /// </summary>
        /// <value>
        /// The name of the treatment.
        /// </value>
        public string TreatmentName
        {
            get
            {
                return this.ModelObject.TreatmentName;
            }
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public string Message
        {
            get
            {
                // The message itself is both the translation key and the fallback, so an
                // untranslated message still shows its raw text.
                return Traduction.TradWord(this.ModelObject.Message, this.ModelObject.Message, false);
            }
        }

        /// <summary>
        /// Gets the caption of the link to modify the output.
        /// </summary>
        /// <value>
        /// The output modification link.
        /// </value>
        public string OutputModificationLink
        {
            get
            {
                return Traduction.TradWord("ToModify");
            }
        }

        /// <summary>
        /// Gets the caption of the link to select the output.
        /// </summary>
        /// <value>
        /// The output selection link.
        /// </value>
        public string OutputSelectionLink
        {
            get
            {
                // The selection caption exists only while the output is missing; returning null in
                // every other status leaves the link cell empty.
                if (this.Status == FeedbackBarStockStatus.OutputMissing)
                    return Traduction.TradWord("ToSelectOutput");

                return null;
            }
        }

        /// <summary>
        /// Gets the quantity.
        /// </summary>
        /// <value>
        /// The quantity.
        /// </value>
        public int Quantity
        {
            get
            {
                // Each feedback row always stands for exactly one bar.
                return 1;
            }
        }

        /// <summary>
        /// Gets the length.
        /// </summary>
        /// <value>
        /// The length.
        /// </value>
        public double Length
        {
            get
            {
                // Zero and negative lengths both show as 0; for example -5.0 displays as 0.0.
                if (this.ModelObject.Length > 0.0)
                    return this.ModelObject.Length;
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the width.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        public double Width
        {
            get
            {
                // Same rule as Length: anything not above zero displays as 0.
                if (this.ModelObject.Width > 0.0)
                    return this.ModelObject.Width;
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the plate id of plate from offcut.
        /// </summary>
        /// <value>
        /// The plate id of plate from offcut.
        /// </value>
        public int? PlateOffcutId
        {
            get { return this.ModelObject.PlateOffcutId; }
        }

        /// <summary>
        /// Gets the plate name of plate from offcut.
        /// </summary>
        /// <value>
        /// The plate name of plate from offcut.
        /// </value>
        public string PlateOffcutName
        {
            get { return this.ModelObject.PlateOffcutName; }
        }

        /// <summary>
        /// Gets the contract.
        /// </summary>
        /// <value>
        /// The contract.
        /// </value>
        public ContractViewModel Contract
        {
            get
            {
                if (this.contractViewModel == null)
                {
                    int? contractId = this.ModelObject.ContractId;
                    // A null ContractId compares false here, so no contract view model is made for
                    // a null, zero or negative id and the getter returns null.
                    if (contractId > 0)
                    {
                        // Cached after the first successful build; later changes to the dto's
                        // contract are not seen by this property.
                        this.contractViewModel = new ContractViewModel(new ContractDto
                        {
                            Id = this.ModelObject.ContractId.Value,
                            Name = this.ModelObject.ContractName
                        });
                    }
                }

                return this.contractViewModel;
            }
        }

        /// <summary>
        /// Gets the name of the contract.
        /// </summary>
        /// <value>
        /// The name of the contract.
        /// </value>
        public string ContractName
        {
            get
            {
                return this.ModelObject.ContractName;
            }
        }

        /// <summary>
        /// Gets the project.
        /// </summary>
        /// <value>
        /// The project.
        /// </value>
        public ProjectViewModel Project
        {
            get
            {
                // create view model if they do not exist 
                if (this.projectViewModel == null)
                {
                    int? projectId = this.ModelObject.ProjectId;
                    // A null ProjectId compares false, so null, zero and negative ids all leave
                    // Project null.
                    if (projectId > 0)
                    {
                        this.projectViewModel = new ProjectViewModel(new ProjectDto
                        {
                            Id = this.ModelObject.ProjectId.Value,
                            Name = this.ModelObject.ProjectName
                        });
                    }
                }

                return this.projectViewModel;
            }
        }

        /// <summary>
        /// Gets the name of the project.
        /// </summary>
        /// <value>
        /// The name of the project.
        /// </value>
        public string ProjectName
        {
            get
            {
                return this.ModelObject.ProjectName;
            }
        }

        /// <summary>
        /// Gets the tracking number.
        /// </summary>
        /// <value>
        /// The tracking number.
        /// </value>
        public string TrackingNumber
        {
            get { return this.ModelObject.TrackingNumber; }
        }

        /// <summary>
        /// Gets the model object.
        /// </summary>
        /// <value>
        /// The model object.
        /// </value>
        public override IFeedbackBarStockDto ModelObject
        {
            get
            {
                return this.feedbackBarStockDto;
            }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        [TradKeyWord("Sortie automatique")]
        public override string DisplayName
        {
            get
            {
                // For example "N1", "P", "S235" and "Raw" give "N1 (P - S235 - Raw)"; the result
                // is trimmed.
                return (this.Name + " (" + this.ProfileName + " - " + this.MaterialName + " - " + this.TreatmentName + ")").ToTrim();
            }
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public FeedbackBarStockStatus Status
        {
            get
            {
                return this.ModelObject.Status;
            }
            set
            {
                // The write goes through the dto's Status member via the property setter, so
                // change tracking and the "Status" notification follow from SetPropertyValue.
                this.SetPropertyValue(() => new PropertySetter<IFeedbackBarStockDto>(this, nameof(IFeedbackBarStockDto.Status)), value, "Status");
            }
        }



        /// <summary>
        /// Gets the super status.
        /// </summary>
        /// <value>
        /// The super status.
        /// </value>
        public SuperTooltipInfo SuperStatus
        {
            get
            {
                // Only the OutputMissing status builds a warning tooltip; in other statuses the
                // result is null unless a tooltip was built earlier.
                if (this.ModelObject.Status == FeedbackBarStockStatus.OutputMissing)
                {
                    if (this.superStatus == null)
                    {
                        // The message text is captured at this point and is not refreshed if the
                        // message changes afterwards.
                        this.superStatus = new SuperTooltipInfo
                        {
                            BodyText = this.Message,
                            HeaderText = Traduction.TradWord("Warning"),
                            TipType = SuperTooltipInfo.TooltipType.Warning
                        };
                    }
                }

                return this.superStatus;
            }
        }

        /// <summary>
        /// Gets or sets the output stock level.
        /// </summary>
        /// <value>
        /// The output stock level.
        /// </value>
        public StockLevelViewModel OutputStockLevel
        {
            get
            {
                if (this.outputStockLevelViewModel == null)
                {
                    // With no output stock level on the dto the getter returns null, and it
                    // rebuilds on a later read once one exists.
                    if (this.ModelObject.OutputStockLevel != null)
                    {
                        this.outputStockLevelViewModel = new StockLevelViewModel(this.isValuationEnabled, this.ModelObject.OutputStockLevel);
                    }
                }
                return this.outputStockLevelViewModel;
            }
            set
            {
                // The cache is updated before the dto, so the getter reflects the new value even
                // if SetPropertyValue reports no change.
                this.outputStockLevelViewModel = value;
                // Only a StockLevelDto can be written back; any other model object type, or a null
                // view model, stores null as the output.
                var stockLevelDto = this.outputStockLevelViewModel?.ModelObject as StockLevelDto;
                // The derived output columns read straight from the dto, so they are re-notified
                // only when the stored value actually changed.
                if (this.SetPropertyValue(() => new PropertySetter<IFeedbackBarStockDto>(this, nameof(IFeedbackBarStockDto.OutputStockLevel)), stockLevelDto, "OutputStockLevel"))
                {
                    this.RaisePropertyChanged("OutputLocationName");
                    this.RaisePropertyChanged("OutputStorageLocationName");
                    this.RaisePropertyChanged("OutputTrackingNumber");
                    this.RaisePropertyChanged("OutputContractName");
                    this.RaisePropertyChanged("OutputProjectName");
                    this.RaisePropertyChanged("OutputWidth");
                    this.RaisePropertyChanged("OutputLength");
                }
            }
        }

        /// <summary>
        /// Gets the name of the output location.
        /// </summary>
        /// <value>
        /// The name of the output location.
        /// </value>
        public string OutputLocationName
        {
            get
            {
                // Each step is null-conditional, so a missing output, location or dto gives null
                // rather than throwing.
                return this.ModelObject?.OutputStockLevel?.Location?.Name;
            }
        }

        /// <summary>
        /// Gets the output tracking number.
        /// </summary>
        /// <value>
        /// The output tracking number.
        /// </value>
        public string OutputTrackingNumber
        {
            get
            {
                return this.ModelObject.OutputStockLevel?.Tracking?.Number;
            }
        }

        /// <summary>
        /// Gets the output length.
        /// </summary>
        /// <value>
        /// The output length.
        /// </value>
        public double OutputLength
        {
            get
            {
                // A missing output stock level reads as 0, the same value as a zero-length output.
                return this.ModelObject.OutputStockLevel?.Length ?? 0;
            }
        }

        /// <summary>
        /// Gets the output width.
        /// </summary>
        /// <value>
        /// The output width.
        /// </value>
        public double OutputWidth
        {
            get
            {
                return this.ModelObject.OutputStockLevel?.Width ?? 0;
            }
        }

        /// <summary>
        /// Gets the name of the output contract.
        /// </summary>
        /// <value>
        /// The name of the output contract.
        /// </value>
        public string OutputContractName
        {
            get
            {
                return this.ModelObject.OutputStockLevel?.Contract?.Name;
            }
        }

        /// <summary>
        /// Gets the name of the output project.
        /// </summary>
        /// <value>
        /// The name of the output project.
        /// </value>
        public string OutputProjectName
        {
            get
            {
                return this.ModelObject.OutputStockLevel?.Project?.Name;
            }
        }

        /// <summary>
        /// Gets the name of the storage location.
        /// </summary>
        /// <value>
        /// The name of the storage location.
        /// </value>
        public string StorageLocationName
        {
            get
            {
                // The separator shows when either part is present; with only a location it reads "
                // / A1".
                if (!string.IsNullOrEmpty(this.ModelObject?.StorageName) ||
                    !string.IsNullOrEmpty(this.ModelObject?.LocationName))
                    return this.ModelObject?.StorageName + " / " + this.ModelObject?.LocationName;

                return null;
            }
        }

        /// <summary>
        /// Gets the name of the output storage/location.
        /// </summary>
        /// <value>
        /// The name of the output storage/location.
        /// </value>
        public string OutputStorageLocationName
        {
            get
            {
                var location = this.ModelObject?.OutputStockLevel?.Location;
                if (location != null)
                    return location.Storage?.Name + " / " + location.Name;
                return null;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="FeedbackBarStockViewModel"/> is selected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if selected; otherwise, <c>false</c>.
        /// </value>
        public bool Selected
        {
            get
            {
                return this.selected;
            }
            set
            {
                // Assigning the same value raises no notification.
                if (this.selected != value)
                {
                    this.selected = value;
                    this.RaisePropertyChanged("Selected");
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FeedbackBarStockViewModel"/> class.
        /// </summary>
        /// <param name="isValuationEnabled">if set to <c>true</c> [is valuation enabled].</param>
        /// <param name="feedbackBarStockDto">The feedback bar stock dto.</param>
        /// <exception cref="System.ArgumentNullException">feedbackBarStockDto</exception>
        public FeedbackBarStockViewModel(bool isValuationEnabled, IFeedbackBarStockDto feedbackBarStockDto)
        {
            // Every read-through property dereferences this dto without a null check, so it is
            // required up front.
            if (feedbackBarStockDto == null)
                throw new ArgumentNullException("feedbackBarStockDto");

            this.isValuationEnabled = isValuationEnabled;
            this.feedbackBarStockDto = feedbackBarStockDto;
        }

        /// <summary>
        /// Inverts the selection.
        /// </summary>
        public void InvertSelection()
        {
            this.Selected = !this.Selected;
        }

        /// <summary>
        /// Returns if can delete the object
        /// </summary>
        /// <returns>Can delete or not</returns>
        public bool CanDeleteObject()
        {
            // Rows can be deleted only in the OutputMissing or FeedbackFailed states; every other
            // status keeps them.
            return this.Status == FeedbackBarStockStatus.OutputMissing || this.Status == FeedbackBarStockStatus.FeedbackFailed;
        }

        /// <summary>
        /// Determines whether [is read only property] [the specified property name].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>
        ///   <c>true</c> if [is read only property] [the specified property name]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsReadOnlyProperty(string propertyName)
        {
            // A read-only owning list locks every column, including the selection checkbox.
            if (this.ViewModelList != null && this.ViewModelList.IsReadOnly)
                return true;

            // In an editable list only the selection column is writable; output changes go through
            // the link columns.
            return propertyName != "Selected";
        }

        /// <summary>
        /// Overload of base function : Raises the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public override void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // While the owning list has its list-changed events switched off, all property
            // notifications from this row are dropped, which lets batch updates run quietly.
            if (this.ViewModelList != null && this.ViewModelList.RaiseListChangedEvents == false)
                return;
            base.RaisePropertyChanged(propertyName);
        }
    }
}
