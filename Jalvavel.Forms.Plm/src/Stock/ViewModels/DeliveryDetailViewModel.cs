/*
 * Wraps one delivery detail DTO as an editable, validating row of a stock delivery grid. It shows
 * both the ordered values, read from its order detail, and the delivered values stored on the
 * detail itself. Related lookups such as profile, material, storage or unit are cached as child
 * view models built lazily from the DTO, and their setters push the chosen DTO and id back into
 * the model. RaisePropertyChanged is the hub: on each notification it recomputes the delivered
 * weight and, when valuation is enabled, keeps amount and price consistent with each other under a
 * reentrancy flag. IsReadOnlyProperty decides editability per property and can reset dependent
 * values, while the indexer and HasErrorForSave run the same private checkers for display and for
 * saving.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic;
using ZalneBex;
using ZalneBex.Base;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using ElnoRa.Data;
using ValvoNia.Base;
using TeldaRia;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    /// <summary>
    /// View model of a delivery detail.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, DisplayName={this.DisplayName}, HasErrorForSave={this.HasErrorForSave}")]
    internal partial class DeliveryDetailViewModel : ViewModelObjectBase<IDeliveryDetailDto>, IReadOnlyPropertyObject, SolveVanDataErrorInfo, IDataErrorInfo
    {
        /// <summary>
        /// Owning list, when set. Its IsReadOnly flag makes every property read-only in
        /// IsReadOnlyProperty, and switching off its RaiseListChangedEvents suppresses both
        /// notifications and recalculations in RaisePropertyChanged.
        /// </summary>
        private DeliveryDetailViewModelList viemodelList;
        private IDeliveryDetailDto modelObject;
        private bool selected = false;
        /// <summary>
        /// Number of trackings the user asks for. It is held here rather than in the DTO and is
        /// bounded by DeliveredQuantity in its setter.
        /// </summary>
        private int trackingQuantity = 0;

        /// <summary>
        /// When true, every private error checker returns false, so neither the indexer nor
        /// HasErrorForSave reports anything for this row.
        /// </summary>
        private readonly bool ignoreErrors;
        /// <summary>
        /// Set only by the constructor taking a DTO, from the order detail's FullyDelivered status.
        /// It makes SetAsCleared read as true and makes quantities, prices and the length
        /// read-only.
        /// </summary>
        private readonly bool isAlreadyDelivered;
        /// <summary>
        /// Enables the price and unit checks and the amount/price recalculation in
        /// RaisePropertyChanged. It is also handed to the tracking list when an extra tracking is
        /// appended.
        /// </summary>
        private readonly bool isValuationEnabled;
        /// <summary>
        /// Compared with the unit of the stock article's profile to choose between Profile and
        /// EqualityProfile, both for the profile view model and for the displayed names.
        /// </summary>
        private readonly Unite displayUnite;

        /// <summary>
        /// Reentrancy guard for RaisePropertyChanged: while an amount or a price is being written
        /// from the other, the nested notifications do not start a new calculation.
        /// </summary>
        private bool calculationInProgress;

        /// <summary>
        /// Each cache below is filled on first read from the DTO and replaced by the matching
        /// setter. It is not rebuilt when the DTO changes behind it.
        /// </summary>
        private ProjectViewModel project;
        private ContractViewModel contract;
        private ProfileViewModel profile;
        private MaterialViewModel material;
        private TreatmentViewModel treatment;
        private ProductViewModel product;
        private StorageViewModel storage;
        private LocationViewModel location;
        private UnitViewModel unit;
        private TrackingViewModelList multipleTrackings;

        /// <summary>
        /// Gets or sets a value indicating whether the represented object is
        /// selected for some specific processing.
        /// </summary>
        public bool Selected
        {
            get
            {
                return this.selected;
            }
            set
            {
                if(this.selected != value && !this.IsReadOnlyProperty(nameof(this.Weight)))
                {
                    this.selected = value;
                    this.RaisePropertyChanged(nameof(this.Selected));
                }
            }
        }

        /// <summary>
        /// Assigned by the owning list. It stays null for a standalone row, and then the list-based
        /// read-only and notification gates are skipped.
        /// </summary>
        internal DeliveryDetailViewModelList ViewModelList
        {
            get => this.viemodelList;
            set => this.viemodelList = value;
        }

        #region IViewModelObjectPropertyChanged

        public override IDeliveryDetailDto ModelObject
        {
            get
            {
                return this.modelObject;
            }
        }

        #endregion

        #region Data

        public override int Id
        {
            get
            {
                return this.ModelObject.Id;
            }
        }

        public int DeliveryId
        {
            get
            {
                return this.ModelObject.DeliveryId;
            }
        }
        /// <summary>
        /// Obtient le numéro de détail du Bon De Commande pour l'affichage.
        /// </summary>
        public string OrderDetailNumberForDisplay
        {
            get
            {
                // Without an order detail the null-conditional comparison is false, so the
                // placeholder constant is shown, the same as for a number of 0.
                return this.ModelObject.OrderDetail?.OrderDetailNumber > 0
                    ? this.ModelObject.OrderDetail?.OrderDetailNumber.ToString()
                    : Constants.KEY_HAT;
            }
        }
        /// <summary>
        /// Obtient ou affecte le numéro
        /// détail du Bon De Commande.
        /// </summary>
        public int OrderDetailNumber
        { 
            get  
            { 
                // Returns 0 when no order detail is linked, which also makes DisplayName read "0"
                // for such rows.
                return this.ModelObject.OrderDetail?.OrderDetailNumber ?? default(int);
            } 
            set
            {
                if (this.ModelObject.OrderDetail != null && this.ModelObject.OrderDetail.OrderDetailNumber != value)
                {
                    // A line without an order detail ignores the value, as the getter tolerates
                    // null.
                    this.ModelObject.OrderDetail.OrderDetailNumber = value;
                }
            }
        }

        public int DeliveryDetailOrderNumber
        {
            get
            {
                return this.ModelObject.DeliveryDetailOrderNumber;
            }
            set
            {
                // Writes straight to the DTO without raising any notification.
                if (this.ModelObject.DeliveryDetailOrderNumber != value)
                {
                    this.ModelObject.DeliveryDetailOrderNumber = value;
                }
            }
        }

        #region StockArticle

        /// <summary>
        /// Gets or sets a view model for the profile dimensions.
        /// </summary>
        public ProfileViewModel Profile
        {
            get
            {
                // The choice between the two profiles is made once, on first read. A later profile
                // change inside the DTO is not seen until the setter replaces the cache.
                if(this.profile == null)
                {
                    if (this.ModelObject.StockArticle?.Profile != null)
                    {
                        // The equivalent profile is shown when the article's profile uses a unit
                        // other than the display unit and an equivalent exists. Without an
                        // equivalent, the original profile is used even when the units differ.
                        if (this.ModelObject.StockArticle.Profile.Unit != this.displayUnite
                            && this.ModelObject.StockArticle.EqualityProfile != null)
                        {
                            this.profile = new ProfileViewModel(this.ModelObject.StockArticle.EqualityProfile);
                        }
                        else
                        {
                            this.profile = new ProfileViewModel(this.ModelObject.StockArticle.Profile);
                        }
                    }
                }

                return this.profile;
            }
            set
            {
                if (this.profile != value)
                {
                    this.profile = value;

                    ProfileDto profile = null;

                    if (this.profile != null)
                    {
                        // A view model whose model object is not a ProfileDto gives null here, so
                        // the article then receives the view model's Id but a null Profile.
                        profile = this.profile.ModelObject as ProfileDto;
                    }

                    // For a detail without a stock article only the cache changes; nothing is
                    // written to the model.
                    if(this.ModelObject.StockArticle != null)
                    {
                        this.ModelObject.StockArticle.ProfileId = this.profile?.Id;
                        this.ModelObject.StockArticle.Profile = profile;
                    }
                    
                    this.RaisePropertyChanged(nameof(this.Profile));
                    // StockArticleName is composed from these lookups, so it is announced together
                    // with each of them.
                    this.RaisePropertyChanged(nameof(this.StockArticleName));
                }
            }
        }

        /// <summary>
        /// Obtient le libellé du profilé du premier détail de l'article.
        /// </summary>
        public string ProfileName
        {
            get
            {
                var result = string.Empty;

                // Reads the DTO first, with the same unit rule as the Profile getter. It falls
                // back to the cached view model only when the article carries no profile.
                var profile = this.ModelObject?.StockArticle?.Profile;
                if (profile != null)
                {
                    if (this.ModelObject.StockArticle.Profile.Unit != this.displayUnite
                        && this.ModelObject.StockArticle.EqualityProfile != null)
                    {
                        result = this.ModelObject.StockArticle.EqualityProfile.Name;
                    }
                    else
                    {
                        result = this.ModelObject.StockArticle.Profile.Name;
                    }
                }
                else if (this.Profile?.ModelObject != null)
                {
                    result = this.Profile.Name;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets or sets a view model for the material.
        /// </summary>
        public MaterialViewModel Material
        {
            get
            {
                if(this.material == null)
                {
                    if (this.ModelObject.StockArticle?.Material != null)
                    {
                        this.material = new MaterialViewModel(this.ModelObject.StockArticle.Material);
                    }
                }

                return this.material;
            }
            set
            {
                if (this.material != value)
                {
                    this.material = value;

                    MaterialDto material = null;
                    if (this.material != null)
                    {
                        material = this.material.ModelObject as MaterialDto;
                    }

                    if(this.ModelObject.StockArticle != null)
                    {
                        this.ModelObject.StockArticle.MaterialId = this.material?.Id;
                        this.ModelObject.StockArticle.Material = material;
                    }
                    
                    this.RaisePropertyChanged(nameof(this.Material));
                    this.RaisePropertyChanged(nameof(this.StockArticleName));
                }
            }
        }

        /// <summary>
        /// Obtient le libellé du materiel du premier détail de l'article.
        /// </summary>
        public string MaterialName
        {
            get
            {
                // Prefers the material on the DTO and falls back to the cached view model's name
                // when the DTO has none, which gives null if neither exists.
                var result = this.ModelObject?.StockArticle?.Material?.Name;
                if (result == null)
                {
                    result = this.Material?.Name;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets or sets a view model for the treatment.
        /// </summary>
        public TreatmentViewModel Treatment
        {
            get
            {
                if(this.treatment == null)
                {
                    if (this.ModelObject.StockArticle?.Treatment != null)
                    {
                        this.treatment = new TreatmentViewModel(this.ModelObject.StockArticle.Treatment);
                    }
                }

                return this.treatment;
            }
            set
            {
                if(this.treatment != value)
                {
                    this.treatment = value;

                    TreatmentDto treatment = null;
                    if (this.treatment != null)
                    {
                        treatment = this.treatment.ModelObject as TreatmentDto;
                    }

                    if(this.ModelObject.StockArticle != null)
                    {
                        this.ModelObject.StockArticle.TreatmentId = this.treatment?.Id;
                        this.ModelObject.StockArticle.Treatment = treatment;
                    }
                    
                    this.RaisePropertyChanged(nameof(this.Treatment));
                    this.RaisePropertyChanged(nameof(this.StockArticleName));
                }
            }
        }

        /// <summary>
        /// Obtient le libellé du traitement du premier détail de l'article.
        /// </summary>
        public string TreatmentName
        {
            get
            {
                // Same DTO-first lookup as MaterialName, applied to the treatment.
                var result = this.ModelObject?.StockArticle?.Treatment?.Name;
                if (result == null)
                {
                    result = this.Treatment?.Name;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets or sets a view model for the product.
        /// </summary>
        public ProductViewModel Product
        {
            get
            {
                if(this.product == null)
                {
                    if (this.ModelObject.StockArticle?.Product != null)
                    {
                        this.product = new ProductViewModel(this.ModelObject.StockArticle.Product);
                    }
                }

                return this.product;
            }
            set
            {
                if (this.product != value)
                {
                    this.product = value;
                    
                    ProductDto product = null;
                    if (this.product != null)
                    {
                        product = this.product.ModelObject as ProductDto;
                    }

                    if(this.ModelObject.StockArticle != null)
                    {
                        this.ModelObject.StockArticle.ProductId = this.product?.Id;
                        this.ModelObject.StockArticle.Product = product;
                    }

                    this.RaisePropertyChanged(nameof(this.Product));
                    this.RaisePropertyChanged(nameof(this.StockArticleName));
                }
            }
        }

        /// <summary>
        /// Gets a read-only product name.
        /// </summary>
        public string ProductName
        {
            get
            {
                // Same DTO-first lookup, applied to the product.
                var result = this.ModelObject?.StockArticle?.Product?.Name;
                if (result == null)
                {
                    result = this.Product?.Name;
                }

                return result;
            }
        }

        /// <summary>
        /// Obtient le libellé de l'article du premier détail de l'article.
        /// </summary>
        public string StockArticleName
        {
            get
            {
                var result = string.Empty;
                // With a profile, the name joins profile, material and treatment with separators.
                // Without a profile, the article's own Name is used, and without an article the
                // result stays empty.
                if (this.ModelObject?.StockArticle?.Profile != null)
                {
                    if (this.ModelObject.StockArticle.Profile.Unit != this.displayUnite
                        && this.ModelObject.StockArticle.EqualityProfile != null)
                    {
                        result = this.ModelObject.StockArticle.EqualityProfile.Name;
                    }
                    else
                    {
                        result = this.ModelObject.StockArticle.Profile.Name;
                    }

                    // The material or the treatment may be missing and then adds nothing after
                    // its separator.
                    result += Constants.SEPARATOR_SPACE + Constants.SEPARATOR_MORE + Constants.SEPARATOR_SPACE
                        + this.ModelObject.StockArticle.Material?.Name + Constants.SEPARATOR_SPACE 
                        + Constants.SEPARATOR_MORE + Constants.SEPARATOR_SPACE + this.ModelObject.StockArticle.Treatment?.Name;

                }
                else if (this.ModelObject?.StockArticle != null)
                {
                    result = this.ModelObject.StockArticle.Name;
                }
                return result;
            }
        }

        #endregion StockArticle

        #region ProjectAndContract

        /// <summary>
        /// Gets or sets a view model for the linked contract.
        /// </summary>
        public ContractViewModel Contract
        {
            get
            {
                if(this.contract == null)
                {
                    // Only the first entry of DeliveryDetailProjects supplies the contract, even
                    // when several entries carry different contracts; ContractNames lists all of
                    // them.
                    if(this.ModelObject.DeliveryDetailProjects?.Count > 0)
                    {
                        var contract = this.ModelObject.DeliveryDetailProjects.OfType<IDeliveryDetailProjectDto>().First().Contract;
                        if (contract != null)
                        {
                            this.contract = new ContractViewModel(contract);
                        }
                    }
                }

                return this.contract;
            }

            set
            {
                if (this.contract != value)
                {
                    this.contract = value;

                    ContractDto contract = null;
                    if (this.contract != null)
                    {
                        contract = this.contract.ModelObject as ContractDto;
                    }

                    // Clearing the contract drops the whole DeliveryDetailProjects list, including
                    // any project links and the quantities to deliver that QuantityToBook sums.
                    if (contract == null)
                    {
                        this.ModelObject.DeliveryDetailProjects = null;
                    }
                    else
                    {
                        // Passing a null project makes the first entry contract-only, which is how
                        // choosing a contract removes the project from the model.
                        this.SetDeliveryDetailContract(null, contract);
                    }

                    this.RaisePropertyChanged(nameof(this.Contract));
                    this.RaisePropertyChanged(nameof(this.ContractNames));
                    // Contract and project are mutually exclusive. Setting one clears the other.
                    // Only the cached project is cleared, so the entry set above is kept.
                    this.project = null;
                    this.RaisePropertyChanged(nameof(this.Project));
                    this.RaisePropertyChanged(nameof(this.ProjectNames));
                }
            }
        }

        /// <summary>
        /// Obtient la liste des contrats concernés par le détail de livraison.
        /// </summary>
        public string ContractNames
        {
            get
            {
                var result = string.Empty;
                if (this.ModelObject.DeliveryDetailProjects?.Count > 0)
                {
                    // Entries without a contract are skipped and repeated names collapse. For
                    // example, two entries for contract "A" and one for "B" give "A,B".
                    result = string.Join(",", this.ModelObject.DeliveryDetailProjects.Where(det => det.Contract != null).Select(det => det.Contract.Name).Distinct());
                }

                return result;
            }
        }

        /// <summary>
        /// Gets or sets a view model for the linked project.
        /// </summary>
        public ProjectViewModel Project
        {
            get
            {
                if(this.project == null)
                {
                    // As with Contract, only the first entry supplies the project.
                    if(this.ModelObject.DeliveryDetailProjects?.Count > 0)
                    {
                        var project = this.ModelObject.DeliveryDetailProjects.OfType<IDeliveryDetailProjectDto>().First().Project;
                        if (project != null)
                        {
                            this.project = new ProjectViewModel(project);
                        }
                    }
                }

                return this.project;
            }

            set
            {
                if (this.project != value)
                {
                    this.project = value;

                    ProjectDto project = null;
                    if (this.project != null)
                    {
                        project = this.project.ModelObject as ProjectDto;
                    }

                    if (project == null)
                    {
                        // A null project likewise discards the whole list, contract links and
                        // quantities included.
                        this.ModelObject.DeliveryDetailProjects = null;
                    }
                    else
                    {
                        // The null contract argument removes any contract from the first entry,
                        // mirroring the Contract setter.
                        this.SetDeliveryDetailContract(project, null);
                    }

                    this.RaisePropertyChanged(nameof(this.Project));
                    this.RaisePropertyChanged(nameof(this.ProjectNames));
                    // Only the cached contract is cleared here, so the entry just set by
                    // SetDeliveryDetailContract is kept.
                    this.contract = null;
                    this.RaisePropertyChanged(nameof(this.Contract));
                    this.RaisePropertyChanged(nameof(this.ContractNames));
                }
            }
        }

        /// <summary>
        /// Obtient la liste des projets concernés par le détail de livraison.
        /// </summary>
        public string ProjectNames
        {
            get
            {
                var result = string.Empty;
                if (this.ModelObject.DeliveryDetailProjects?.Count > 0)
                {
                    // Same filtering and de-duplication as ContractNames but joined with a hyphen,
                    // so projects "P1" and "P2" give "P1-P2".
                    result = string.Join("-", this.ModelObject.DeliveryDetailProjects.Where(det => det.Project != null).Select(det => det.Project.Name).Distinct());
                }

                return result;
            }
        }

        #endregion ProjectAndContract

        /// <summary>
        /// Obtient le libellé du statut du détail de commande.
        /// </summary>
        public string StatusLabel
        {
            get
            {
                // Null when no order detail is linked.
                return this.ModelObject.OrderDetail?.Status.GetTrad();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the order detail should be
        /// forced as closed.
        /// </summary>
        public bool SetAsCleared
        {
            get
            {
                // A fully delivered order detail always reads as cleared, and the setter then
                // ignores input, so the flag cannot be switched off for it.
                return this.isAlreadyDelivered || this.modelObject.SetAsCleared;
            }
            set
            {
                if (!this.isAlreadyDelivered)
                {
                    this.SetPropertyValue(() => new PropertySetter<IDeliveryDetailDto>(this, nameof(this.modelObject.SetAsCleared)), value, nameof(this.SetAsCleared), true);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the unitary value of trackings
        /// is enabled.
        /// </summary>
        public bool UnitaryTrackings
        {
            get
            {
                return this.ModelObject.UnitaryTrackings;
            }
            set
            {
                // Dependants are updated only when the value actually changes. Switching unitary
                // trackings on with a positive tracking quantity resets that quantity to 0, and
                // its setter raises its own notification. Otherwise TrackingQuantity and
                // IsDeliverable are announced directly so their read-only state is re-evaluated.
                if (this.SetPropertyValue(() => new PropertySetter<IDeliveryDetailDto>(this, nameof(this.modelObject.UnitaryTrackings)), value, nameof(this.UnitaryTrackings), true))
                {
                    if (value && this.TrackingQuantity > 0)
                    {
                        this.TrackingQuantity = 0;
                    }
                    else
                    {
                        this.RaisePropertyChanged(nameof(this.TrackingQuantity));
                        this.RaisePropertyChanged(nameof(this.IsDeliverable));
                    }
                }
            }
        }

        /// <summary>
        /// Gets the editable quantity of trackings.
        /// </summary>
        public int TrackingQuantity
        {
            get
            {
                return this.trackingQuantity;
            }
            set
            {
                if (this.trackingQuantity != value)
                {
                    // Values above the delivered quantity are dropped without any notification.
                    // For example, with 5 delivered, setting 7 keeps the previous count.
                    if (value <= this.DeliveredQuantity)
                    {
                        this.trackingQuantity = value;
                        this.RaisePropertyChanged(nameof(this.TrackingQuantity));
                        // The count decides whether NewTrackingRollingNumber is read-only, hence
                        // its notification.
                        this.RaisePropertyChanged(nameof(this.NewTrackingRollingNumber));
                    }
                }
            }
        }

        /// <summary>
        /// Gets the quantity from order detail.
        /// </summary>
        public double Quantity
        {
            get
            {
                // 0 when no order detail is linked.
                return this.ModelObject.OrderDetail?.Quantity ?? 0;
            }
        }

        /// <summary>
        /// Obtient ou affecte la quantité des articles livrés.
        /// </summary>
        public double DeliveredQuantity
        {
            get
            {
                return this.ModelObject.Quantity;
            }
            set
            {
                string propertyName = nameof(this.modelObject.Quantity);
                // The DTO property name is used as the notification name too. The explicit
                // DeliveredQuantity notification below is what drives the weight, amount and price
                // recalculation in RaisePropertyChanged.
                if (this.SetPropertyValue(() => new PropertySetter<IDeliveryDetailDto>(this, propertyName), value, propertyName, false))
                {
                    this.RaisePropertyChanged(nameof(this.DeliveredQuantity));

                    // Update based properties.
                    this.RaisePropertyChanged(nameof(this.QuantityToBook));

                    // The model already holds the new quantity here, so resetting TrackingQuantity
                    // to 0 passes its bound check. For example, lowering the delivery from 6 to 3
                    // with 4 trackings requested resets them to 0, while 2 requested trackings are
                    // kept.
                    if (this.TrackingQuantity > 0 && value < this.TrackingQuantity)
                    {
                        this.TrackingQuantity = 0;
                    }
                    else
                    {
                        this.RaisePropertyChanged(nameof(this.TrackingQuantity));
                    }

                    this.RaisePropertyChanged(nameof(this.EffectiveDeliveredLength));
                    this.RaisePropertyChanged(nameof(this.EffectiveDeliveredWidth));
                    this.RaisePropertyChanged(nameof(this.StockArticleName));
                    this.RaisePropertyChanged(nameof(this.UnitaryTrackings));
                    this.RaisePropertyChanged(nameof(this.IsDeliverable));
                }
            }
        }

        /// <summary>
        /// Qantité planifiée à intégrer.
        /// </summary>
        public double QuantityToBook
        {
            get
            {
                var result = 0.0;
                // Sums QuantityToDeliver across all project and contract entries, not their
                // Quantity. With no list or an empty one the result is 0.
                if (this.ModelObject?.DeliveryDetailProjects?.Count > 0)
                {
                    foreach (var det in this.ModelObject.DeliveryDetailProjects)
                    {
                        result += det.QuantityToDeliver;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the quantity already delivered from order detail.
        /// </summary>
        public double AlreadyDeliveredQuantity
        {
            get
            {
                // 0 when no order detail is linked.
                return this.ModelObject.OrderDetail?.DeliveredQuantity ?? 0;
            }
        }

        /// <summary>
        /// Obtient la langueur du premier détail de l'article.
        /// </summary>
        public double Length
        {
            get
            {
                // Ordered dimension: 0 without an order detail, otherwise the order detail's
                // length converted with 0.0 as fallback.
                if (this.ModelObject.OrderDetail == null)
                {
                    return 0.0;
                }

                return this.ModelObject.OrderDetail.Length.ToDouble(0.0);
            }
        }
       
        /// <summary>
        /// Obtient ou affecte la langueur à livrer.
        /// Soulève un évènement de modification.
        /// </summary>
        public double DeliveredLength
        {
            get
            {
                // The delivered length is stored on the detail itself and read with 0.0 as
                // fallback.
                return this.ModelObject.Length.ToDouble(0.0);
            }
            set
            {
                string propertyName = nameof(this.modelObject.Length);
                if (this.SetPropertyValue(() => new PropertySetter<IDeliveryDetailDto>(this, propertyName), value, propertyName, false))
                {
                    this.RaisePropertyChanged(nameof(this.DeliveredLength));
                }
            }
        }

        /// <summary>
        /// Obtient la langueur livrée.
        /// </summary>
        public double EffectiveDeliveredLength
        {
            get
            {
                // Falls back to the ordered length whenever nothing positive was entered. For
                // example, delivered 0 with ordered 6000 gives 6000, while delivered 4500 gives
                // 4500.
                return this.DeliveredLength > 0
                    ? this.DeliveredLength : this.Length;
            }
        }

        /// <summary>
        /// Obtient la largeur du premier détail de l'article.
        /// </summary>
        public double Width
        {
            get
            {
                // Ordered width, 0 without an order detail.
                if (this.ModelObject.OrderDetail == null)
                {
                    return 0.0;
                }

                return this.ModelObject.OrderDetail.Width.ToDouble(0.0);
            }
        }
        /// <summary>
        /// Obtient ou affecte la largeur à livrer.
        /// Soulève un évènement de modification.
        /// </summary>
        public double DeliveredWidth
        {
            get
            {
                return this.ModelObject.Width.ToDouble(0.0);
            }
            set
            {
                string propertyName = nameof(this.modelObject.Width);
                if (this.SetPropertyValue(() => new PropertySetter<IDeliveryDetailDto>(this, propertyName), value, propertyName, false))
                {
                    this.RaisePropertyChanged(nameof(this.DeliveredWidth));
                }
            }
        }

        /// <summary>
        /// Gets the DeliveryDetailWidth.
        /// </summary>
        public double EffectiveDeliveredWidth
        {
            get
            {
                // Same positive-or-ordered fallback as EffectiveDeliveredLength, applied to the
                // width.
                return this.DeliveredWidth > 0 ? this.DeliveredWidth : this.Width;
            }
        }

        /// <summary>
        /// Obtient le poid du premier détail de l'article.
        /// </summary>
        public double Weight
        {
            get
            {
                // Ordered weight, 0 without an order detail.
                if (this.ModelObject.OrderDetail == null)
                {
                    return 0.0;
                }

                return this.ModelObject.OrderDetail.Weight.ToDouble(0.0);
            }
            set
            {
                this.SetPropertyValue(() => new PropertySetter<IDeliveryDetailDto>(this, nameof(this.modelObject.Weight)), value, nameof(this.Weight), true);
            }
        }

        /// <summary>
        /// Obtient ou affecte le poids livré.
        /// Soulève un évènement de modification.
        /// </summary>
        public double DeliveredWeight
        {
            get
            {
                // RaisePropertyChanged writes this value as the delivered quantity times the
                // article weight from HelperStock.
                return this.ModelObject.Weight.ToDoubleEx(0.0);
            }
            set
            {
                string propertyName = nameof(this.modelObject.Weight);
                if (this.SetPropertyValue(() => new PropertySetter<IDeliveryDetailDto>(this, propertyName), value, propertyName, false))
                {
                    this.RaisePropertyChanged(nameof(this.DeliveredWeight));
                }
            }
        }

        /// <summary>
        /// Gets the object display name.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return this.OrderDetailNumber.ToString();
            }
        }

        /// <summary>
        /// Obtient ou affecte une indication de création
        /// ou de modification de l'élément.
        /// </summary>
        public bool IsNew { get; set; } = false;

        #region Storage/Location

        /// <summary>
        /// Gets or sets a view model for the storage.
        /// </summary>
        public StorageViewModel Storage
        {
            get
            {
                if(this.storage == null)
                {
                    // The storage is taken from the DTO's location, not from the DTO's own
                    // Storage. A detail with a storage but no location therefore starts without a
                    // cached storage view model, while StorageName still shows the name.
                    if (this.ModelObject.Location?.Storage != null)
                    {
                        this.storage = new StorageViewModel(this.ModelObject.Location.Storage);
                    }
                }

                return this.storage;
            }
            set
            {
                if (this.storage != value)
                {
                    // The cache is updated before the model write, so it holds the new value even
                    // if SetPropertyValue reports no change.
                    this.storage = value;
                    
                    StorageDto storage = null;
                    if (this.storage != null)
                    {
                        storage = this.storage.ModelObject as StorageDto;
                    }

                    if (this.SetPropertyValue(() => new PropertySetter<IDeliveryDetailDto>(this, nameof(this.ModelObject.Storage)), storage, nameof(this.Storage), true))
                    {
                        // A location belonging to another storage object is cleared. The
                        // comparison is by reference between the location's storage DTO and the
                        // new one.
                        if (this.Location != null)
                        {
                            if (this.Location.ModelObject.Storage != storage)
                            {
                                this.Location = null;
                            }
                        }

                        this.RaisePropertyChanged(nameof(this.Storage));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a view model for the location.
        /// </summary>
        public LocationViewModel Location
        {
            get
            {
                if(this.location == null)
                {
                    if (this.ModelObject.Location != null)
                    {
                        this.location = new LocationViewModel(this.ModelObject.Location);
                    }
                }

                return this.location;
            }
            set
            {
                if (this.location != value)
                {
                    // Assigned before the model write so that the Storage setter triggered below
                    // compares against this new location rather than the old one.
                    this.location = value;
                    
                    LocationDto location = null;
                    if (this.location != null)
                    {
                        location = this.location.ModelObject as LocationDto;
                    }

                    if (this.SetPropertyValue(() => new PropertySetter<IDeliveryDetailDto>(this, nameof(this.ModelObject.Location)), location, nameof(this.Location), true))
                    {
                        // Picking a location also selects its storage through the Storage setter,
                        // which raises the storage notification.
                        if (location != null && location.Storage != null)
                        {
                            this.Storage = new StorageViewModel(location.Storage);
                        }

                        this.RaisePropertyChanged(nameof(this.Location));
                    }
                }
            }
        }

        /// <summary>
        /// Obtient le libellé du storage.
        /// </summary>
        public string StorageName => this.ModelObject?.Storage?.Name; 

        /// <summary>
        /// Obtient le libellé du location.
        /// </summary>
        public string LocationName => this.ModelObject?.Location?.Name ;

        #endregion Storage/Location

        /// <summary>
        /// Obtient le prix du premier détail de l'article.
        /// </summary>
        public double? OrderPrice
        {
            get
            {
                // Null without an order detail, otherwise the order detail's price as a nullable
                // double.
                var orderDetail = this.ModelObject.OrderDetail;
                if (orderDetail == null)
                {
                    return null;
                }

                return orderDetail.Price.ToDoubleNullable();
            }
            set
            {
                this.SetPropertyValue(() => new PropertySetter<IDeliveryDetailDto>(this, nameof(this.modelObject.OrderDetail)), value, nameof(this.OrderPrice), true);
            }
        }
        
        /// <summary>
        /// Obtient ou affecte le prix livré.
        /// Soulève un évènement de modification.
        /// </summary>
        public double? DeliveredPrice
        {
            get
            {
                return this.ModelObject.Price.ToDoubleNullable();
            }
            set
            {
                string propertyName = nameof(this.modelObject.Price);
                if (this.SetPropertyValue(() => new PropertySetter<IDeliveryDetailDto>(this, propertyName), value, propertyName, false))
                {
                    this.RaisePropertyChanged(nameof(this.DeliveredPrice));
                }
            }
        }
        /// <summary>
        /// Soulève un évènement de modification.
        /// </summary>
        public double? OrderAdditionalCost
        {
            get
            {
                // Null without an order detail, otherwise the order detail's additional cost.
                var orderDetail = this.ModelObject.OrderDetail;
                if (orderDetail == null)
                {
                    return null;
                }

                return orderDetail.AdditionalCost.ToDoubleNullable();
            }
            set
            {
                this.SetPropertyValue(() => new PropertySetter<IDeliveryDetailDto>(this, nameof(this.modelObject.OrderDetail)), value, nameof(this.OrderAdditionalCost), true);
            }
        }

        /// <summary>
        /// Obtient ou affecte le prix de transport et assurance à livrer.
        /// Soulève un évènement de modification.
        /// </summary>
        public double? DeliveredAdditionalCost
        {
            get
            {
                return this.ModelObject.AdditionalCost;
            }
            set
            {
                string propertyName = nameof(this.modelObject.AdditionalCost);
                if (this.SetPropertyValue(() => new PropertySetter<IDeliveryDetailDto>(this, propertyName), value, propertyName, false))
                {
                    this.RaisePropertyChanged(nameof(this.DeliveredAdditionalCost));
                }
            }
        }

        /// <summary>
        /// Gets the unit id of the delivery detail, or
        /// the unit id of the order detail if it does not exist.
        /// </summary>
        public int? UnitId
        {
            get
            {
                // The DTO's own unit id wins. The fallback reads the Unit view model, which is
                // itself built from the DTO's Unit object.
                int? unitId = this.ModelObject?.UnitId;
                if (unitId == null)
                {
                    return this.Unit?.Id;
                }

                return unitId;
            }
        }

        /// <summary>
        /// Gets the unit name of the delivery detail. If it does not exist,
        /// gets the unit name of the order detail.
        /// </summary>
        public string UnitName
        {
            get
            {
                // Same order as UnitId: the stored name first, then the name from the Unit view
                // model.
                string unitName = this.ModelObject?.UnitName;
                if (unitName == null)
                {
                    return this.Unit?.Name;
                }

                return unitName;
            }
        }

        /// <summary>
        /// Gets or sets the view model of the unit of the Delivery Detail.
        /// </summary>
        public UnitViewModel Unit
        {
            get
            {
                if(this.unit == null)
                {
                    if (this.ModelObject.Unit != null)
                    {
                        this.unit = new UnitViewModel(this.ModelObject.Unit);
                    }
                }

                return unit;
            }
            set
            {
                if (this.unit != value)
                {
                    this.unit = value;

                    UnitDto unit = null;
                    if (this.unit != null)
                    {
                        unit = this.unit.ModelObject as UnitDto;
                    }

                    // After the store, ModelObject.Unit is replaced by a new UnitDto carrying only
                    // id, name, category and coefficient from the view model. UnitId and UnitName
                    // are kept in step so the two getters above agree, and a null unit clears all
                    // three.
                    if(this.SetPropertyValue(() => new PropertySetter<IDeliveryDetailDto>(this, nameof(this.ModelObject.Unit)), unit, nameof(this.Unit), true))
                    {
                        this.RaisePropertyChanged(nameof(this.Unit));
                        if (this.Unit != null)
                        {
                            this.ModelObject.Unit = new UnitDto
                            {
                                Id = this.Unit.Id,
                                Name = this.Unit.Name,
                                Category = this.Unit.Category,
                                Coefficient = this.Unit.Coefficient
                            };
                        }
                        else
                        {
                            this.ModelObject.Unit = null;
                        }

                        this.ModelObject.UnitId = this.unit?.Id;
                        this.ModelObject.UnitName = this.unit?.Name;
                        this.RaisePropertyChanged(nameof(this.UnitId));
                        this.RaisePropertyChanged(nameof(this.UnitName));
                    }
                }
            }
        }

        /// <summary>
        /// Obtient le montant du premier détail de l'article.
        /// </summary>
        public double Amount
        {
            get
            {
                var orderDetail = this.ModelObject.OrderDetail;
                if (orderDetail == null)
                {
                    return 0.0;
                }

                return orderDetail.Amount.ToDouble(0.0);
            }
            set
            {
                this.SetPropertyValue(() => new PropertySetter<IDeliveryDetailDto>(this, nameof(this.modelObject.Amount)), value, nameof(this.Amount), true);
            }
        }

        /// <summary>
        /// Obtient ou affecte le montant livré.
        /// Soulève un évènement de modification.
        /// </summary>
        public double DeliveredAmount
        {
            get
            {
                return this.ModelObject.Amount.ToDoubleEx(0.0);
            }
            set
            {
                string propertyName = nameof(this.modelObject.Amount);
                if (this.SetPropertyValue(() => new PropertySetter<IDeliveryDetailDto>(this, propertyName), value, propertyName, false))
                {
                    this.RaisePropertyChanged(nameof(this.DeliveredAmount));
                }
            }
        }

        /// <summary>
        /// Computes the delivered amount from quantity, price, dimensions and weight through
        /// HelperStock, then adds the additional cost. RaisePropertyChanged writes the result to
        /// DeliveredAmount.
        /// </summary>
        private double CalculateDeliveredAmount()
        {
            // The detail's own unit wins over the order detail's unit. With neither, category and
            // coefficient are passed as null.
            IUnitDto unit = this.ModelObject.Unit ?? this.ModelObject.OrderDetail?.Unit;

            // Entered dimensions replace the ordered ones only when positive, matching
            // EffectiveDeliveredLength and EffectiveDeliveredWidth.
            var result = Logic.HelperStock.GetStockArticleAmount(
                this.DeliveredQuantity,
                unit?.Category,
                unit?.Coefficient,
                this.DeliveredPrice,
                this.DeliveredLength > 0 ? this.DeliveredLength : this.Length,
                this.DeliveredWidth > 0 ? this.DeliveredWidth : this.Width,
                this.DeliveredWeight);

            // For example, 120 from the helper plus a cost of 15 gives 135, and a null cost adds
            // nothing.
            return result + (this.DeliveredAdditionalCost ?? 0);
        }

        /// <summary>
        /// This is the inverse of CalculateDeliveredAmount. The additional cost is taken off the
        /// amount before the price is derived. When the additional cost is null, it counts as 0.
        /// </summary>
        private double CalculateDeliveredPrice()
        {
            IUnitDto unit = this.ModelObject.Unit ?? this.ModelObject.OrderDetail?.Unit;

            double quantity = this.DeliveredQuantity;

            double amount = this.DeliveredAmount;
            double? transport = this.DeliveredAdditionalCost;

            // Uses the same unit fallback and dimension choices as CalculateDeliveredAmount, so
            // both directions start from identical inputs. An amount of 135 with a cost of 15
            // hands 120 to the helper.
            var result = Logic.HelperStock.GetStockArticlePrice(
                quantity,
                unit?.Category,
                unit?.Coefficient,
                amount - (transport ?? 0),
                this.DeliveredLength > 0 ? this.DeliveredLength : this.Length,
                this.DeliveredWidth > 0 ? this.DeliveredWidth : this.Width,
                this.DeliveredWeight);

            return result;
        }

        public bool IsDeliverable
        {
            get
            {
                return !this.IsReadOnlyProperty(nameof(this.IsDeliverable));
            }
        }
        #endregion Data

        #region Tracking

        /// <summary>
        /// Gets or sets a comment from the linked delivery detail.
        /// </summary>
        public string TrackingComment
        {
            get
            {
                // Tolerates a null DTO, like the setter below, and then returns null.
                return this.ModelObject?.TrackingComment;
            }
            set
            {
                if(this.ModelObject != null && this.ModelObject.TrackingComment != value)
                {
                    this.ModelObject.TrackingComment = value;
                    this.RaisePropertyChanged(nameof(this.TrackingComment));
                }
            }
        }

        #region IsDirectOutput

        /// <summary>
        /// Gets or sets a value indicating whether the delivered items
        /// are directly output instead of being stored.
        /// </summary>
        public bool IsDirectOutput
        {
            get
            {
                return this.ModelObject.IsDirectOutput;
            }
            set
            {
                if (this.ModelObject != null)
                {
                    // Returning early on an unchanged value avoids a redundant notification.
                    if (this.ModelObject.IsDirectOutput == value)
                    {
                        return;
                    }

                    this.ModelObject.IsDirectOutput = value;
                    this.RaisePropertyChanged(nameof(this.IsDirectOutput));
                }
            }
        }

        #endregion IsDirectOutput

        /// <summary>
        /// Gets or sets a collection of tracking view models.
        /// </summary>
        public TrackingViewModelList MultipleTrackings
        {
            get
            {
                return this.multipleTrackings;
            }
            set
            {
                // The field is reset to an empty list first, so a null or empty value leaves an
                // empty list rather than the value passed.
                this.multipleTrackings = new TrackingViewModelList(Unite.mm, false, false);
                if (value != null && value.Count > 0)
                {
                    this.multipleTrackings = value;
                    // The cast truncates the delivered quantity before subtracting. With 7.6
                    // delivered and 5 already tracked, one extra tracking of 2 is appended to the
                    // passed list itself; nothing is added when the trackings already cover the
                    // quantity.
                    int trackingQuantity = (int)this.DeliveredQuantity - value.TotalQuantity;
                    if (trackingQuantity > 0)
                    {
                        this.multipleTrackings.AddTrackingForMultiple(this.isValuationEnabled);
                        this.multipleTrackings.Last().Quantity = trackingQuantity;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a new rolling number for a new tracking.
        /// </summary>
        public string NewTrackingRollingNumber
        {
            get
            {
                return this.ModelObject.NewTrackingRollingNumber;
            }
            set
            {
                string propertyName = nameof(this.NewTrackingRollingNumber);
                if(this.SetPropertyValue(() => new PropertySetter<IDeliveryDetailDto>(this, propertyName), value, propertyName, false))
                {
                    this.RaisePropertyChanged(nameof(this.NewTrackingRollingNumber));
                }
            }
        }
        #endregion Tracking

        #region Cleaning

        /// <summary>
        /// Gets a value indicating whether errors can be ignored for saving purposes.
        /// </summary>
        public bool AllowSavingIfError
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the error which concerns the view model or one of its properties.
        /// </summary>
        public string Error
        {
            get
            {
                return this[nameof(this.Error)];
            }
        }

        /// <summary>
        /// Gets the error message (if any) for some column.
        /// </summary>
        /// <param name="columnName">The name of the error column.</param>
        /// <returns></returns>
        public string this[string columnName]
        {
            get
            {
                // Each error is tied to a column name. For the Weight column the quantity check
                // includes the comparison with the ordered quantity, which HasErrorForSave leaves
                // out. Any other column gives null.
                if (columnName == nameof(this.Weight))
                {
                    if (this.IsNotValidQuantity(false))
                    {
                        return Traduction.TradWord("TextError");
                    }
                }
                else if (columnName == nameof(this.Profile))
                {
                    if (this.IsNotValidProfile())
                    {
                        return Traduction.TradWord("TextError");
                    }
                }
                else if (columnName == nameof(this.DeliveredLength))
                {
                    if (this.IsNotValidDeliveredLength())
                    {
                        return Traduction.TradWord("TextError");
                    }
                }
                else if (columnName == nameof(this.DeliveredPrice))
                {
                    if (this.IsNotValidDeliveredPrice())
                    {
                        return Traduction.TradWord("TextError");
                    }
                }
                else if (columnName == nameof(this.Unit))
                {
                    if (this.IsNotValidUnit())
                    {
                        return Traduction.TradWord("TextError");
                    }
                }
                else if (columnName == nameof(this.Storage))
                {
                    if (this.IsNotValidStorage())
                    {
                        return Traduction.TradWord("TextError");
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current view model has an error
        /// concerning saving process.
        /// </summary>
        public bool HasErrorForSave
        {
            get
            {
                // Returns true at the first failing check, in the order quantity, profile, length,
                // price, unit, storage. It passes true to the quantity check, so an overrun of the
                // ordered quantity shows in the grid but is not counted as a save error.
                if (!this.IsNotValidQuantity(true))
                {
                    if (!this.IsNotValidProfile())
                    {
                        if (!this.IsNotValidDeliveredLength())
                        {
                            if (!this.IsNotValidDeliveredPrice())
                            {
                                if (!this.IsNotValidUnit())
                                {
                                    return this.IsNotValidStorage();
                                }
                            }
                        }
                    }
                }

                return true;
            }
        }

        #region Error checkers

        /// <summary>
        /// The parameter skips only the overrun rule. The rule that a new line must deliver a
        /// positive quantity applies either way.
        /// </summary>
        private bool IsNotValidQuantity(bool ignoreQuantityToDeliverVsQuantityToOrder)
        {
            if (!this.ignoreErrors)
            {
                // Overrun rule for existing lines that are not fully delivered. With 10 ordered
                // and 6 already delivered, delivering 5 gives 10 < 11 and fails, while delivering
                // 4 passes.
                if (!ignoreQuantityToDeliverVsQuantityToOrder
                    && !this.IsNew
                    && !this.isAlreadyDelivered
                    && this.Quantity < this.DeliveredQuantity + this.AlreadyDeliveredQuantity)
                {
                    return true;
                }

                if (this.IsNew && this.DeliveredQuantity <= 0)
                {
                    return true;
                }
            }

            return false;
        }

        private bool IsNotValidProfile()
        {
            if (this.IsNew)
            {
                if (!this.ignoreErrors)
                {
                    // A new line whose article has a positive profile id needs a positive
                    // delivered length.
                    int? profileId = this.ModelObject.StockArticle?.ProfileId;

                    if (profileId > 0 && this.DeliveredLength <= 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool IsNotValidDeliveredLength()
        {
            if (this.IsNew)
            {
                if (!this.ignoreErrors)
                {
                    var profile = this.Profile;
                    // Only plate profiles require a length here, and a null cached profile counts
                    // as not a plate.
                    var isPlate = profile?.ModelObject != null && profile.ModelObject.Category.IsPlate();

                    if (isPlate && this.DeliveredLength <= 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool IsNotValidDeliveredPrice()
        {
            if (this.isValuationEnabled)
            {
                if (!this.ignoreErrors)
                {
                    // With valuation enabled, a positive delivered quantity requires a non-zero
                    // price, and a null price counts as 0.
                    if (this.DeliveredQuantity > 0)
                    {
                        double? deliveredPrice = this.DeliveredPrice;
                        if ((deliveredPrice ?? 0) == 0)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private bool IsNotValidUnit()
        {
            if (this.isValuationEnabled)
            {
                if (!this.ignoreErrors)
                {
                    if (this.DeliveredQuantity > 0)
                    {
                        // Same rule for the unit: a missing Unit view model reads as id 0 and
                        // fails.
                        int unitId = this.Unit?.Id ?? 0;
                        if (unitId == 0)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private bool IsNotValidStorage()
        {
            if (!this.ignoreErrors)
            {
                if (this.DeliveredQuantity > 0)
                {
                    var storage = this.Storage;
                    // Only storages with a positive MaxLength limit the dimensions. A MaxLength of
                    // 0 or no storage means no limit.
                    if (storage?.MaxLength > 0)
                    {
                        return !this.IsMaxLengthStorageValid(this.Storage.MaxLength);
                    }
                }
            }

            return false;
        }

        #endregion --- Error checkers

        #endregion Cleaning

        #region (.ctors)

        /// <summary>
        /// Initializes a new instance of the <see cref="DeliveryDetailViewModel"/> class.
        /// </summary>
        /// <param name="isValuationEnabled">Indicates if price/quantity valuation is enabled.</param>
        /// <param name="displayUnit">Unit display .</param>
        /// <param name="ignoreErrors">Use to select ignore some checks for value validation
        /// instead of displaying/raising errors.</param>
        public DeliveryDetailViewModel(bool isValuationEnabled, Unite displayUnit, bool ignoreErrors = false)
        {
            // A fresh line starts with an empty stock article and an order detail of quantity 0,
            // so the ordered quantity reads 0.
            this.modelObject = new DeliveryDetailDto { OrderDetail = new OrderDetailDto { Quantity = 0.0 }, StockArticle = new StockArticleDto() };
            // This runs before the fields below are assigned, so isValuationEnabled is still false
            // and no amount or price is calculated for the initial quantity of 1. The weight is
            // still computed.
            this.DeliveredQuantity = 1.0;
            this.IsNew = true; // Explicitly marked as "New" for validation purposes.
            this.isValuationEnabled = isValuationEnabled;
            this.ignoreErrors = ignoreErrors;
            this.displayUnite = displayUnit;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeliveryDetailViewModel"/> class.
        /// </summary>
        /// <param name="isValuationEnabled">Indicates if price/quantity valuation is enabled.</param>
        /// <param name="deliveryDetail">The core Delivery Detail.</param>
        /// <param name="displayUnit">Unit display .</param>
        /// <param name="ignoreErrors">Use to select ignore some checks for value validation
        /// instead of displaying/raising errors.</param>
        /// <exception cref="System.ArgumentNullException">Si le détail est nul.</exception>
        public DeliveryDetailViewModel(bool isValuationEnabled, IDeliveryDetailDto deliveryDetail, Unite displayUnit, bool ignoreErrors = false)
        {
            // Check mandatory parameter.
            if (deliveryDetail == null)
            {
                throw new ArgumentNullException("deliveryDetail");
            }

            this.modelObject = deliveryDetail;
            // A missing order detail gives false, so the line is treated as not yet delivered.
            this.isAlreadyDelivered = this.modelObject.OrderDetail?.Status == ZalneBex.Enums.Stock.OrderDetailStatus.FullyDelivered;
            this.isValuationEnabled = isValuationEnabled;
            this.ignoreErrors = ignoreErrors;
            this.displayUnite = displayUnit;
        }

        /// <summary>
        /// Sets a contract used on an item.
        /// </summary>
        /// <param name="project">Project, if any.</param>
        /// <param name="contract">Contract, if any.</param>
        private void SetDeliveryDetailContract(ProjectDto project, ContractDto contract)
        {
            // Creates the list when absent, then either adds a first entry or overwrites the
            // project and contract of the first entry together. Any further entries are left
            // unchanged.
            if(this.ModelObject.DeliveryDetailProjects == null)
            {
                this.ModelObject.DeliveryDetailProjects = new DeliveryDetailProjectDtoList();
            }

            if (this.ModelObject.DeliveryDetailProjects?.Count == 0)
            {
                this.ModelObject.DeliveryDetailProjects.Add(this.CreateNewDeliveryDetailProject(project, contract));
                return;
            }

            var detail = this.ModelObject.DeliveryDetailProjects.OfType<IDeliveryDetailProjectDto>().First();
            detail.Contract = contract;
            detail.Project = project;
        }

        /// <summary>
        /// Create a new delivery detail with project and contract.
        /// </summary>
        /// <param name="project">Project, if any.</param>
        /// <param name="contract">Contracts, if any.</param>
        /// <returns></returns>
        private DeliveryDetailProjectDto CreateNewDeliveryDetailProject(ProjectDto project, ContractDto contract)
        {
            // The new entry takes the current delivered quantity as its Quantity;
            // QuantityToDeliver keeps its default.
            return new DeliveryDetailProjectDto
            {
                Project = project,
                Contract = contract,
                Quantity = this.DeliveredQuantity
            };
        }

        #endregion (.ctors)

        /// <summary>
        /// Inverses the selection value.
        /// </summary>
        public void InvertSelection()
        {
            // Goes through the Selected setter, so that setter's read-only gate applies here too.
            this.Selected = !this.Selected;
        }

        /// <summary>
        /// Cette méthode permet de valider qu'une quantité d'article soit valide vis-à-vis
        /// de sa quantité maximale de rangement.
        /// </summary>
        /// <param name="storageMaxLength">Représente la longueur maxi en mètre pour un articlé.</param>
        public bool IsMaxLengthStorageValid(double storageMaxLength)
        {
            // The length is checked first. With a maximum of 6, an effective length of 6.5 fails,
            // and for a plate profile the effective width must also stay within the same maximum.
            if (this.EffectiveDeliveredLength > storageMaxLength)
            {
                return false;
            }

            var profile = this.Profile;
            var isPlate = profile?.ModelObject != null && profile.ModelObject.Category.IsPlate();
            if (isPlate && this.EffectiveDeliveredWidth > storageMaxLength)
            {
                return false;
            }

            return true;
        }

        /// <summary>
		/// Gets a value indicating whether the represented object
        /// can be deleted.
		/// </summary>
		/// <returns>true if the object can be deleted; otherwise, false.</returns>
		public bool CanDeleteObject()
		{
			var result = false;
			// Only rows flagged IsNew can be deleted. The constructor taking an existing DTO
			// leaves IsNew false unless a caller sets it.
			if (this.IsNew)
			{
				result = true;
			}

			return result;
		}

        /// <summary>
        /// Obtient un indication précisant si la valeur de la propriété en cours ou spécifiée
        /// est en lecture seule ou non.
        /// </summary>
        /// <param name="propertyName">Nom de la propriété à tester.</param>
        /// <returns>true si la propriété est en lecture seule; false dans le cas contraire.</returns>
        public bool IsReadOnlyProperty(string propertyName)
        {
            // A read-only owning list overrides every per-property rule below.
            if (this.ViewModelList != null)
            {
                if (this.ViewModelList.IsReadOnly)
                {
                    return true;
                }
            }

            // Names not listed in the switch, and a null name, are reported as read-only.
            var result = true;
            if (propertyName != null)
            {
                switch (propertyName)
                {
                    case nameof(this.Quantity):
                    case nameof(this.DeliveredQuantity):
                    case nameof(this.DeliveredPrice):
                    case nameof(this.DeliveredAmount):
                    case nameof(this.DeliveredAdditionalCost):
                        // New lines are freely editable. Existing lines lock once the order is
                        // covered, for example 10 ordered with 10 already delivered, or once
                        // flagged fully delivered.
                        if (this.IsNew)
                        {
                            result = false;
                        }
                        else
                        {
                            result = this.AlreadyDeliveredQuantity >= this.Quantity || this.isAlreadyDelivered;
                        }

                        break;

                    case nameof(this.DeliveredLength):
                    {
                        // The length is editable only for articles with a positive profile id. On
                        // existing lines it also requires that the order is not yet covered.
                        int? profileId = this.ModelObject.StockArticle.ProfileId;
                        bool hasProfile = profileId > 0;
                        if (this.IsNew)
                        {
                            result = !hasProfile;
                        }
                        else
                        {
                            result = this.AlreadyDeliveredQuantity >= this.Quantity || this.isAlreadyDelivered || !hasProfile;
                        }

                        break;
                    }

                    case nameof(this.DeliveredWidth):
                    {
                        bool? isPlate = this.ModelObject.StockArticle?.Profile?.Category.IsPlate();
                        // With a profile, its plate category alone decides whether a width
                        // applies. Without a profile, a positive ordered width decides.
                        bool hasWidth = isPlate ?? this.Width > 0;
                        if (this.IsNew)
                        {
                            result = !hasWidth;
                        }
                        else
                        {
                            result = !(hasWidth && this.AlreadyDeliveredQuantity < this.Quantity && !this.isAlreadyDelivered);
                        }

                        break;
                    }

                    case nameof(this.TrackingQuantity):
                    case nameof(this.UnitaryTrackings):
                        // Both are locked at a delivered quantity of 1 or less. The tracking count
                        // is also locked while unitary trackings are on.
                        result = this.DeliveredQuantity <= 1;
                        if (propertyName == nameof(this.TrackingQuantity))
                        {
                            result = result || this.UnitaryTrackings;
                        }

                        break;

                    case nameof(this.SetAsCleared):
                        // Read-only for new or fully delivered lines, and a set flag is then
                        // cleared. The reset only takes effect on new lines, because the setter
                        // ignores input on fully delivered ones.
                        result = this.isAlreadyDelivered || this.IsNew;
                        if (this.SetAsCleared && result)
                        {
                            this.SetAsCleared = false;
                        }

                        break;

                    case nameof(this.TrackingComment):
                        // Only an exact zero locks the comment; any other quantity, negative
                        // included, leaves it editable.
                        result = this.DeliveredQuantity == 0.0;
                        break;

                    case nameof(this.IsDirectOutput):
                        // A new line without an order detail number can be marked as direct
                        // output. Otherwise the order-covered rule applies, and a set flag is
                        // reset to false each time the property is found read-only.
                        if (this.OrderDetailNumber <= 0 && this.IsNew)
                        {
                            result = false;
                        }
                        else
                        {
                            result = this.AlreadyDeliveredQuantity >= this.Quantity || this.isAlreadyDelivered;
                        }

                        if (this.IsDirectOutput && result)
                        {
                            this.IsDirectOutput = false;
                        }

                        break;

                    case nameof(this.NewTrackingRollingNumber):
                        // Locked while unitary trackings or a tracking count are in use, and any
                        // entered rolling number is erased at that moment.
                        result = this.UnitaryTrackings || this.TrackingQuantity > 0;
                        if (result && !string.IsNullOrWhiteSpace(this.NewTrackingRollingNumber))
                        {
                            this.NewTrackingRollingNumber = null;
                        }

                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Raises the property changed event and updates the calculated weight,
        /// amount and price.
        /// </summary>
        /// <param name="propertyName">Name of the changed property.</param>
        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // When the owning list suspends its change events, this returns before the weight and
            // valuation updates as well. Values derived here are then not refreshed for changes
            // made during that time.
            if (this.ViewModelList != null && !this.ViewModelList.RaiseListChangedEvents)
            {
                return;
            }

            // Same positive-or-ordered fallback as the Effective properties.
            double length = this.DeliveredLength > 0 ? this.DeliveredLength : this.Length;
            double width = this.DeliveredWidth > 0 ? this.DeliveredWidth : this.Width;

            switch (propertyName)
            {
                case nameof(this.Profile):
                case nameof(this.Product):
                case nameof(this.Material):
                case nameof(this.Treatment):
                case nameof(this.DeliveredQuantity):
                case nameof(this.DeliveredLength):
                case nameof(this.DeliveredWidth):
                    // The weight follows any change to the article lookups, the quantity or the
                    // dimensions. For example, 3 items with a helper weight of 2.5 give 7.5. The
                    // detail's article wins over the order detail's.
                    IStockArticleDto stockArticle = this.ModelObject.StockArticle ?? this.ModelObject.OrderDetail?.StockArticle;
                    this.DeliveredWeight = this.DeliveredQuantity * Logic.HelperStock.GetStockArticleWeight(stockArticle, length, width);
                    break;
            }

            if (this.isValuationEnabled)
            {
                // Changes to quantity, price, dimensions, weight or cost recompute the amount. The
                // flag stops the nested DeliveredAmount notification from recomputing the price in
                // turn.
                if (!this.calculationInProgress
                    && (propertyName == nameof(this.DeliveredQuantity)
                        || propertyName == nameof(this.DeliveredPrice)
                        || propertyName == nameof(this.DeliveredLength)
                        || propertyName == nameof(this.DeliveredWidth)
                        || propertyName == nameof(this.DeliveredWeight)
                        || propertyName == nameof(this.DeliveredAdditionalCost)))
                {
                    this.calculationInProgress = true;
                    this.DeliveredAmount = this.CalculateDeliveredAmount();
                    this.calculationInProgress = false;
                }
                else if (!this.calculationInProgress && propertyName == nameof(this.DeliveredAmount))
                {
                    // A direct edit of the amount derives the price. The flag stays set here and
                    // is cleared by the nested DeliveredPrice notification in the branch below, so
                    // that notification does not recompute the amount.
                    this.calculationInProgress = true;
                    this.DeliveredPrice = this.CalculateDeliveredPrice();
                }
                else if (this.calculationInProgress
                    && (propertyName == nameof(this.DeliveredAmount) || propertyName == nameof(this.DeliveredPrice)))
                {
                    // Closing branch of both paths: the nested notification of the value just
                    // written clears the flag and computes nothing.
                    this.calculationInProgress = false;
                }
            }

            // The base notification is raised last, after derived values have been written and
            // announced.
            base.RaisePropertyChanged(propertyName);
        }

        #region Revert
        /// <summary>
        /// Marks the target object as being reverted (i.e. discards locol modifications).
        /// </summary>
        /// <returns>true if the transactional object can be effectively reverted; otherwise, false.</returns>
        public override bool Revert()
        {
            // Going through the setter resets the tracking count, the weight and, with valuation,
            // the amount, just as a user change of quantity would.
            this.DeliveredQuantity = 0;
            if (this.ModelObject.DeliveryDetailProjects?.Count > 0)
            {
                // Zeroes each entry's Quantity and leaves QuantityToDeliver as is. The method
                // returns true in every case.
                foreach (var item in this.ModelObject.DeliveryDetailProjects)
                {
                    item.Quantity = 0;
                }
            }

            return true;
        }

        #endregion Revert
    }
}
