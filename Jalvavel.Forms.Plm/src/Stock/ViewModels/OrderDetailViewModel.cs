/*
 * Wraps one order line (an IOrderDetailDto) as a bindable view model for a stock form. Scalar
 * setters hand the change to SetPropertyValue with a PropertySetter naming the DTO member. Related
 * objects (profile, material, treatment, product, contract, project, unit) are wrapped lazily in
 * their own view models, and their setters write the id and object back onto the line or its stock
 * article. RaisePropertyChanged is the hub for side effects. It is silenced while the owning list
 * suspends events, it recomputes weight when the article or its dimensions change, and it keeps
 * Amount and Price in step when valuation is on. The production-change methods reconcile the
 * linked project entries and derive a new line quantity from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, DisplayName={this.DisplayName}")]
    internal class OrderDetailViewModel : ViewModelObjectBase<IOrderDetailDto>, IReadOnlyPropertyObject, IViewModelObjectSettableId
    {
        /// <summary>
        /// Owning list, or null. When set, it makes every property read-only if the list is
        /// read-only, and it mutes all notifications while its list events are off.
        /// </summary>
        private OrderDetailViewModelList viewModelList;
        /// <summary>
        /// The wrapped DTO. It is assigned only in the constructors, and the second constructor
        /// rejects null.
        /// </summary>
        private IOrderDetailDto orderDetail;
        /// <summary>
        /// Cached wrappers for the related objects. Each getter builds its wrapper from the DTO on
        /// first read, and the matching setter replaces it. Once built, a getter keeps returning
        /// the cached wrapper and does not look at the DTO again.
        /// </summary>
        private ProjectViewModel project;
        private ContractViewModel contract;
        private ProfileViewModel profile;
        private MaterialViewModel material;
        private TreatmentViewModel treatment;
        private ProductViewModel product;
        private UnitViewModel unit;
        /// <summary>
        /// Selection state for the UI. It lives only here and is not written to the DTO.
        /// </summary>
        private bool isSelected;
        /// <summary>
        /// Turns on the Amount/Price coupling in RaisePropertyChanged. It is fixed at construction.
        /// </summary>
        private readonly bool isValuationEnabled;
        /// <summary>
        /// Unit that profiles are shown in. An article profile in another unit is swapped for its
        /// equality profile when one exists.
        /// </summary>
        private readonly Unite displayUnit;
        /// <summary>
        /// Guard that limits the Amount/Price recalculation to one pass. It is set when one side is
        /// recomputed and cleared when the notification for Amount or Price comes back.
        /// </summary>
        private bool isProcessing;

        /// <summary>
        /// When null, the read-only and event-suppression checks below fall through to their
        /// defaults.
        /// </summary>
        internal OrderDetailViewModelList ViewModelList
        {
            get => this.viewModelList;
            set => this.viewModelList = value;
        }

        /// <summary>
        /// Renvoi l'objet dto associé au view model
        /// </summary>
        /// <returns></returns>
        public override IOrderDetailDto ModelObject => this.orderDetail;

        /// <summary>
        /// Renvoi ou définit l'identifiant de l'objet
        /// </summary>
        [TradKeyWord("Identifiant")]
        public override int Id => this.ModelObject.Id;

        /// <summary>
        /// Renvoi ou définit l'identifiant de la commande associée à cet élément d'ordre
        /// </summary>
        public int OrderId
        {
            get => this.ModelObject.OrderId;
            // The other scalar setters below follow the same pattern: SetPropertyValue receives a
            // factory for a PropertySetter that names the IOrderDetailDto member to write.
            set => SetPropertyValue(() => new PropertySetter<IOrderDetailDto>(this, nameof(IOrderDetailDto.OrderId)), value);
        }

        /// <summary>
        /// Renvoi ou définit le numéro de la commande
        /// </summary>
        public string OrderNumber
        {
            get => this.ModelObject.OrderNumber;
            set => SetPropertyValue(() => new PropertySetter<IOrderDetailDto>(this, nameof(IOrderDetailDto.OrderNumber)), value);
        }

        /// <summary>
        /// Renvoi le libellé du statut de la commande
        /// </summary>
        public string OrderStatusLabel => this.ModelObject.OrderStatus.GetTrad();


        /// <summary>
        /// Renvoi ou définit la position de la commande
        /// </summary>
        public int OrderDetailNumber
        {
            get => this.ModelObject.OrderDetailNumber;
            set => SetPropertyValue(() => new PropertySetter<IOrderDetailDto>(this, nameof(IOrderDetailDto.OrderDetailNumber)), value);
        }

        /// <summary>
        /// Renvoi ou définit l'objet associé à l'identifiant <see cref="StockArticleDto.ProfileId"/>
        /// </summary>
        public ProfileViewModel Profile
        {
            get
            {
                if (this.profile == null)
                {
                    // The null-conditional chain leaves the profile null, rather than throwing,
                    // when the DTO, its stock article or the article's profile is missing.
                    if (this.ModelObject?.StockArticle?.Profile != null)
                    {
                        // Normalisation des profils
                        if (this.ModelObject.StockArticle.Profile.Unit != this.displayUnit && this.ModelObject.StockArticle.EqualityProfile != null)
                        {
                            // Example: the article profile is in a unit other than displayUnit and
                            // an EqualityProfile exists, so the equality profile is wrapped.
                            // Without an equality profile, the article's own profile is used below
                            // even in the other unit.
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
                // View models are compared by reference, so assigning the same wrapper again does
                // nothing.
                if (this.profile != value)
                {
                    this.profile = value;

                    ProfileDto profileModel = null;

                    if (this.profile != null)
                    {
                        // The cast yields null when the wrapper's model is not a ProfileDto. The
                        // article then gets the id but no Profile object.
                        profileModel = this.profile.ModelObject as ProfileDto;
                    }
                    
                    // StockArticle is dereferenced without a null check, so this setter needs the
                    // line to have a stock article.
                    this.ModelObject.StockArticle.ProfileId = this.profile?.Id;
                    this.RaisePropertyChanged(nameof(this.ProfileName));
                    this.ModelObject.StockArticle.Profile = profileModel;
                    // Raising Profile makes RaisePropertyChanged zero the stock article ids and
                    // recompute the weight.
                    this.RaisePropertyChanged(nameof(this.Profile));
                }
            }
        }
        
        public string ProfileName
        {
            get
            {
                string profileName = string.Empty;
                // Uses the same unit normalisation as the Profile getter, so the name shown
                // matches the profile that was wrapped.
                if (this.ModelObject?.StockArticle?.Profile != null)
                {
                    // Normalisation des profils
                    if (this.ModelObject.StockArticle.Profile.Unit != this.displayUnit && this.ModelObject.StockArticle.EqualityProfile != null)
                    {
                        profileName = this.ModelObject.StockArticle.EqualityProfile.Name;
                    }
                    else
                    {
                        profileName = this.ModelObject.StockArticle.Profile.Name;
                    }
                }
                else if (this.Profile?.ModelObject != null)
                {
                    // Reached when the article holds no Profile object but a wrapper is cached,
                    // for instance after assigning a wrapper whose model was not a ProfileDto.
                    profileName = this.Profile.Name;
                }

                return profileName;
            }
        }

        /// <summary>
        /// Renvoi ou définit l'objet associé à l'identifiant  <see cref="StockArticleDto.MaterialId"/>
        /// </summary>
        public MaterialViewModel Material
        {
            get
            {
                if (this.material == null)
                {
                    // Unlike the Profile and Product getters, StockArticle is not null-checked
                    // here, so a line without a stock article throws.
                    if (this.ModelObject.StockArticle.Material != null)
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

                    MaterialDto materialModel = null;

                    if (this.material != null)
                    {
                        materialModel = this.material.ModelObject as MaterialDto;
                    }
                    
                    // As with Profile, the id is always written, while the object is null when the
                    // wrapper's model is not a MaterialDto. The later Material notification
                    // triggers the article reset and weight update.
                    this.ModelObject.StockArticle.MaterialId = this.material?.Id;
                    this.RaisePropertyChanged(nameof(this.MaterialName));
                    this.ModelObject.StockArticle.Material = materialModel;
                    this.RaisePropertyChanged(nameof(this.Material));
                }
            }
        }

        /// <summary>
        /// The DTO's own name wins. The cached wrapper's name is used only when the article has no
        /// Material object.
        /// </summary>
        public string MaterialName => this.ModelObject?.StockArticle?.Material?.Name ?? this.Material?.Name;

        /// <summary>
        /// Renvoi ou définit l'objet associé à l'identifiant  <see cref="StockArticleDto.TreatmentId"/>
        /// </summary>
        public TreatmentViewModel Treatment
        {
            get
            {
                if (this.treatment == null)
                {
                    // Same lazy pattern as Material. StockArticle must be non-null here too.
                    if (this.ModelObject.StockArticle.Treatment != null)
                    {
                        this.treatment = new TreatmentViewModel(this.ModelObject.StockArticle.Treatment);
                    }
                }

                return this.treatment;
            }
            set
            {
                if (this.treatment != value)
                {
                    this.treatment = value;

                    TreatmentDto treatmentModel = null;

                    if (this.treatment != null)
                    {
                        treatmentModel = this.treatment.ModelObject as TreatmentDto;
                    }

                    // Same write-back as Material. Raising Treatment below resets the article ids
                    // and recomputes the weight.
                    this.ModelObject.StockArticle.TreatmentId = this.treatment?.Id;
                    this.RaisePropertyChanged(nameof(this.TreatmentName));
                    this.ModelObject.StockArticle.Treatment = treatmentModel;
                    this.RaisePropertyChanged(nameof(this.Treatment));
                }
            }
        }

        public string TreatmentName => this.ModelObject?.StockArticle?.Treatment?.Name ?? this.Treatment?.Name;

        public ProductViewModel Product
        {
            get
            {
                if (this.product == null)
                {
                    // This getter does tolerate a missing stock article and returns null in that
                    // case.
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

                    ProductDto productModel = null;

                    if (this.product != null)
                    {
                        productModel = this.product.ModelObject as ProductDto;
                    }

                    // Same write-back as the other article components. The setter dereferences
                    // StockArticle directly.
                    this.ModelObject.StockArticle.ProductId = this.product?.Id;
                    this.RaisePropertyChanged(nameof(this.ProductName));
                    this.ModelObject.StockArticle.Product = productModel;
                    this.RaisePropertyChanged(nameof(this.Product));
                }
            }
        }

        public string ProductName => this.ModelObject?.StockArticle?.Product?.Name ?? this.Product?.Name;

        public ContractViewModel Contract
        {
            get
            {
                if (this.contract == null)
                {
                    if (this.ModelObject.Contract != null)
                    {
                        this.contract = new ContractViewModel(this.ModelObject.Contract);
                    }
                }

                return this.contract;
            }
            set
            {
                if (this.contract != value)
                {
                    // The contract wrapper is replaced first. The DTO's Contract object and
                    // ContractId follow below, and ContractId becomes null when the value is null.
                    this.contract = value;

                    ContractDto contractModel = null;

                    if (this.contract != null)
                    {
                        contractModel = this.contract.ModelObject as ContractDto;
                    }
                    this.RaisePropertyChanged(nameof(this.ContractNames));
                    this.RaisePropertyChanged(nameof(this.Contract));
                    this.ModelObject.Contract = contractModel;
                    this.ModelObject.ContractId = this.contract?.Id;
                    // Choosing a contract clears the project link on both the view model and the
                    // DTO; clearing the contract leaves the project alone.
                    if (this.contract != null)
                    {
                        // Project = null runs the Project setter with null. That clears the
                        // project side and does not touch the contract, so the two setters do not
                        // call each other in a loop.
                        this.Project = null;
                        // This clears the id even when the setter above did nothing because no
                        // project wrapper had been built yet.
                        this.ModelObject.ProjectId = null;
                    }
                }
            }
        }
        
        public string ContractNames
        {
            get
            {
                // Gathers the line's own contract name, then the contract names of the linked
                // project entries, and skips blank names and null entries. Example: a line
                // contract C1 with links on C1, C2 and none gives "C1, C2".
                List<string> contractsNames = new List<string>();
                string contractName = this.ModelObject?.Contract?.Name;
                
                if (!string.IsNullOrWhiteSpace(contractName))
                {
                    contractsNames.Add(contractName);
                }

                if (this.ModelObject?.OrderDetailProjects != null)
                {
                    contractsNames.AddRange(this.ModelObject.OrderDetailProjects.Where(odp => odp?.Contract != null && !string.IsNullOrWhiteSpace(odp.Contract.Name)).Select(odp => odp.Contract.Name));
                }

                return string.Join(", ", contractsNames.Distinct());
            }
        }

        public ProjectViewModel Project
        {
            get
            {
                if (this.project == null)
                {
                    // Built from ModelObject.Project only. A line with no project returns null
                    // until one is assigned.
                    if (this.ModelObject.Project != null)
                    {
                        this.project = new ProjectViewModel(this.ModelObject.Project);
                    }
                }

                return this.project;
            }
            set
            {
                if (this.project != value)
                {
                    // Mirrors the Contract setter. The wrapper is replaced, then the DTO's Project
                    // object and ProjectId are updated.
                    this.project = value;

                    ProjectDto projectModel = null;

                    if (this.project != null)
                    {
                        projectModel = this.project.ModelObject as ProjectDto;
                    }
                    this.RaisePropertyChanged(nameof(this.ProjectNames));
                    this.RaisePropertyChanged(nameof(this.Project));
                    this.ModelObject.Project = projectModel;
                    this.ModelObject.ProjectId = this.project?.Id;
                    // Choosing a project clears the contract link on both the view model and the
                    // DTO; clearing the project leaves the contract alone.
                    if (this.project != null)
                    {
                        // Contract = null only clears the contract side, so this does not recurse
                        // back into Project. The next line clears ContractId even when that setter
                        // was a no-op.
                        this.Contract = null;
                        this.ModelObject.ContractId = null;
                    }
                }
            }
        }
        
        public string ProjectNames
        {
            get
            {
                // Built the same way as ContractNames, but from the line's project and the
                // projects of the linked entries, with duplicates dropped.
                List<string> projectsNames = new List<string>();
                string projectName = this.ModelObject?.Project?.Name;

                if (!string.IsNullOrWhiteSpace(projectName))
                {
                    projectsNames.Add(projectName);
                }

                if (this.ModelObject?.OrderDetailProjects != null)
                {
                    projectsNames.AddRange(this.ModelObject.OrderDetailProjects.Where(odp => odp?.Project != null && !string.IsNullOrWhiteSpace(odp.Project.Name)).Select(odp => odp.Project.Name));
                }

                return string.Join(", ", projectsNames.Distinct());
            }
        }

        /// <summary>
        /// Renvoi ou définit le Status
        /// </summary>
        public OrderDetailStatus Status
        {
            get => this.ModelObject.Status;

            set => SetPropertyValue(() => new PropertySetter<IOrderDetailDto>(this, nameof(IOrderDetailDto.Status)), value);
        }
        
        /// <summary>
        /// Label of this line's own status, as opposed to OrderStatusLabel for the parent order.
        /// </summary>
        public string StatusLabel => this.ModelObject.Status.GetTrad();
        
        /// <summary>
        /// Renvoi ou définit la quantité à produire
        /// </summary>
        public double Quantity
        {
            get => this.ModelObject.Quantity;
            set => SetPropertyValue(() => new PropertySetter<IOrderDetailDto>(this, nameof(IOrderDetailDto.Quantity)), value);
        }

        /// <summary>
        /// Renvoi la quantité livrée
        /// </summary>
        public double DeliveredQuantity
        {
            // Read-only here. ProcessProductionChange uses it as part of the lower bound for a
            // recomputed quantity.
            get => this.ModelObject.DeliveredQuantity;
        }

        public double OrderDetailProjectsQuantity
        {
            get
            {
                // Sums the quantities of all linked project entries, whatever their
                // production-change state. A null or empty list gives 0.
                double orderDetailProjectQty = 0;

                if (this.ModelObject.OrderDetailProjects != null)
                {
                    if (this.ModelObject.OrderDetailProjects.Any())
                    {
                        orderDetailProjectQty = this.ModelObject.OrderDetailProjects.Sum(
                             odp => odp.Quantity.ToDouble());
                    }
                }

                return orderDetailProjectQty;
            }
        }

        public double NestingsQuantity
        {
            get
            {
                // Like OrderDetailProjectsQuantity, but skips links marked Deleted. Example: links
                // of 5 (None), 3 (Deleted) and 2 (Added) give 7 here and 10 there.
                double nestingQuantity = 0;

                if (this.ModelObject.OrderDetailProjects != null)
                {
                    if (this.ModelObject.OrderDetailProjects.Any())
                    {
                        nestingQuantity = this.ModelObject.OrderDetailProjects.Where(
                            odp => odp.ProductionChange != OrderDetailProjectProductionChange.Deleted).Sum(
                            odp => odp.Quantity.ToDouble());
                    }
                }

                return nestingQuantity;
            }
        }
        
        /// <summary>
        /// Renvoi ou définit la Longueur
        /// </summary>
        public double Length
        {
            get => this.ModelObject.Length.ToDouble();
            set => SetPropertyValue(() => new PropertySetter<IOrderDetailDto>(this, nameof(IOrderDetailDto.Length)), value);
        }

        /// <summary>
        /// Renvoi ou définit la Largeur
        /// </summary>
        public double Width
        {
            get => this.ModelObject.Width.ToDouble();
            set => SetPropertyValue(() => new PropertySetter<IOrderDetailDto>(this, nameof(IOrderDetailDto.Width)), value);
        }

        /// <summary>
        /// Renvoi ou définit la Masse
        /// </summary>
        public double Weight
        {
            get => this.ModelObject.Weight.ToDouble();
            set => SetPropertyValue(() => new PropertySetter<IOrderDetailDto>(this, nameof(IOrderDetailDto.Weight)), value);
        }

        /// <summary>
        /// Renvoi ou définit le Prix
        /// </summary>
        public double Price
        {
            get => this.ModelObject.Price.ToDouble();
            set => SetPropertyValue(() => new PropertySetter<IOrderDetailDto>(this, nameof(IOrderDetailDto.Price)), value);
        }

        public int? UnitId
        {
            // The DTO's id wins. The cached wrapper is the fallback only when the DTO holds no
            // UnitId.
            get => this.ModelObject?.UnitId ?? this.Unit?.Id;
        }
        
        public string UnitName
        {
            get => this.ModelObject?.UnitName ?? this.Unit?.Name;
        }
        
        /// <summary>
        /// The Unit setter writes the DTO through SetPropertyValue and uses its result to decide
        /// whether the follow-up steps run.
        /// </summary>
        public UnitViewModel Unit
        {
            get
            {
                if (this.unit == null)
                {
                    if (this.ModelObject.Unit != null)
                    {
                        this.unit = new UnitViewModel(this.ModelObject.Unit);
                    }
                }

                return this.unit;
            }

            set
            {
                if (this.unit != value)
                {
                    this.unit = value;

                    UnitDto unitModel = null;

                    if (this.unit != null)
                    {
                        unitModel = this.unit.ModelObject as UnitDto;
                    }

                    // The remaining steps run only when SetPropertyValue reports success.
                    if (SetPropertyValue(
                        () => new PropertySetter<IOrderDetailDto>(this, nameof(IOrderDetailDto.Unit)), unitModel))
                    {
                        // With valuation enabled, this notification recomputes Amount from the new
                        // unit's category and coefficient.
                        this.RaisePropertyChanged(nameof(this.Unit));

                        if (this.Unit != null)
                        {
                            // The DTO receives a new UnitDto holding the wrapper's id, name,
                            // category and coefficient, rather than the wrapper's own model
                            // object.
                            this.ModelObject.Unit = new UnitDto { Id = this.Unit.Id, Name = Unit.Name, Category = this.Unit.Category, Coefficient = this.Unit.Coefficient };
                        }
                        else
                        {
                            this.ModelObject.Unit = null;
                        }

                        // UnitId and UnitName are mirrored onto the DTO, so their getters read the
                        // new unit from the DTO first.
                        this.ModelObject.UnitId = this.Unit?.Id;
                        this.ModelObject.UnitName = this.Unit?.Name;

                        this.RaisePropertyChanged(nameof(this.UnitId));
                        this.RaisePropertyChanged(nameof(this.UnitName));
                    }
                }
            }
        }

        /// <summary>
        /// Renvoi ou définit le Montant
        /// </summary>
        public double Amount
        {
            get => this.ModelObject.Amount.ToDouble();
            set => SetPropertyValue(() => new PropertySetter<IOrderDetailDto>(this, nameof(IOrderDetailDto.Amount)), value);
        }

        /// <summary>
        /// Renvoi ou définit le coût additionnel
        /// </summary>
        public double AdditionalCost
        {
            get => this.ModelObject.AdditionalCost.ToDouble();
            set => SetPropertyValue(() => new PropertySetter<IOrderDetailDto>(this, nameof(IOrderDetailDto.AdditionalCost)), value);
        }

        /// <summary>
        /// Renvoi le nom de l'objet
        /// </summary>
        [TradKeyWord("Detail")]
        public override string DisplayName => this.OrderDetailNumber.ToString();
        
        /// <summary>
        /// Renvoi ou définit si l'enregistrement est sélectionné
        /// </summary>
        public bool Selected
        {
            get => this.isSelected;
            set
            {
                // Selecting and deselecting are both ignored for a fully delivered line, and no
                // notification is raised.
                if (this.isSelected != value)
                {
                    if (this.Status == OrderDetailStatus.FullyDelivered)
                    {
                        return;
                    }

                    this.isSelected = value;
                    this.RaisePropertyChanged(nameof(this.Selected));
                }
            }
        }

        public OrderDetailProductionChange ProductionChange
        {
            get => this.ModelObject.ProductionChange;
            set => this.SetPropertyValue(() => new PropertySetter<IOrderDetailDto>(this, nameof(IOrderDetailDto.ProductionChange)), value);
        }

        /// <summary>
        /// True only for Decrease, Increase and Deleted. Any other value, None included, reports no
        /// pending change.
        /// </summary>
        public bool HasProductionChange => this.ProductionChange == OrderDetailProductionChange.Decrease ||
                                           this.ProductionChange == OrderDetailProductionChange.Increase ||
                                           this.ProductionChange == OrderDetailProductionChange.Deleted;

        /// <summary>
        /// True only for a Decrease request backed by at least one link marked Deleted.
        /// </summary>
        public bool ProductionChangeCanReduceQuantity
        {
            get
            {
                if (this.ProductionChange == OrderDetailProductionChange.Decrease)
                {
                    // A Decrease with no link list has nothing to back it, so it cannot be
                    // applied.
                    if (this.ModelObject.OrderDetailProjects == null)
                    {
                        return false;
                    }

                    return this.ModelObject.OrderDetailProjects.Any(odp => odp.ProductionChange == OrderDetailProjectProductionChange.Deleted);
                }

                return false;
            }
        }

        /// <summary>
        /// True only for an Increase request backed by at least one link marked Added (an increase).
        /// </summary>
        public bool ProductionChangeCanIncreaseQuantity
        {
            get
            {
                if (this.ProductionChange == OrderDetailProductionChange.Increase)
                {
                    if (this.ModelObject.OrderDetailProjects == null)
                    {
                        return false;
                    }

                    // Guards IncreaseQuantityProductionChange. Without an Added link there is
                    // nothing to add.
                    return this.ModelObject.OrderDetailProjects.Any(odp => odp.ProductionChange == OrderDetailProjectProductionChange.Added);
                }

                return false;
            }
        }

        public bool ProductionChangeCanDelete
        {
            get
            {
                if (this.ProductionChange == OrderDetailProductionChange.Deleted)
                {
                    // A Deleted request with no link list can always go ahead. An empty list also
                    // gives true, because Any finds nothing.
                    if (this.ModelObject.OrderDetailProjects == null)
                    {
                        return true;
                    }

                    // Otherwise deletion is allowed only when no link is still in the None state,
                    // meaning every link carries a pending change.
                    return !this.ModelObject.OrderDetailProjects.Any(odp => odp.ProductionChange == OrderDetailProjectProductionChange.None);
                }

                return false;
            }
        }

        public OrderDetailViewModel(bool isValuationEnabled, Unite displayUnit)
        {
            // Starts from a fresh OrderDetailDto. Getters that dereference StockArticle depend on
            // what that DTO holds.
            this.orderDetail = new OrderDetailDto();
            this.isValuationEnabled = isValuationEnabled;
            this.displayUnit = displayUnit;
        }

        public OrderDetailViewModel(bool isValuationEnabled, IOrderDetailDto orderDetail, Unite displayUnit)
        {
            // Rejects a null DTO, so ModelObject is non-null for any instance built through this
            // constructor.
            this.orderDetail = orderDetail ?? throw new ArgumentNullException(nameof(orderDetail));

            this.isValuationEnabled = isValuationEnabled;
            this.displayUnit = displayUnit;
        }

        private OrderDetailProjectDto CreateDefaultOrderDetailProject(ProjectDto project, ContractDto contract)
        {
            // Builds a link that takes the line's full current quantity for the given project and
            // contract.
            return new OrderDetailProjectDto { Project = project, Contract = contract, Quantity = this.Quantity };
        }
        
        private double GetQuantityToWeight()
        {
            // Line weight is the quantity times the per-article weight that HelperStock derives
            // from the article, length and width. Example: quantity 4 with an article weight of
            // 2.5 gives 10.
            return this.ModelObject.Quantity * HelperStock.GetStockArticleWeight(this.ModelObject.StockArticle, this.Length.ToDoubleEx(), this.Width.ToDoubleEx());
        }
        
        /// <summary>
        /// Renvoi le montant de l'objet
        /// </summary>
        /// <returns></returns>
        private double CalculateAmount()
        {
            // HelperStock computes the base amount from quantity, unit category, coefficient,
            // price and dimensions, and the additional cost is added on top.
            return HelperStock.GetStockArticleAmount(this.Quantity, this.Unit?.Category, this.Unit?.Coefficient, this.Price, this.Length, this.Width, this.Weight) + this.AdditionalCost;
        }

        /// <summary>
        /// Renvoi le prix de l'objet
        /// </summary>
        /// <returns></returns>
        private double CalculatePrice()
        {
            // Inverse of CalculateAmount. The additional cost is taken off first, so Amount 120
            // with AdditionalCost 20 passes 100 to the price helper.
            return HelperStock.GetStockArticlePrice(this.Quantity, this.Unit?.Category, this.Unit?.Coefficient, this.Amount - this.AdditionalCost, this.Length, this.Width, this.Weight);  
        }
        
        /// <summary>
        /// Traite les changements affectés à la ligne de commande
        /// </summary>
        private double ProcessProductionChange()
        {
            double quantityToSubstract = 0;
            double quantityToAdd = 0;
            double quantityToDecommit = 0;

            // A null or empty link list skips reconciliation entirely. Only the line flag is reset
            // and the quantity bound is checked.
            if (this.ModelObject.OrderDetailProjects?.Any() == true)
            {
                foreach (OrderDetailProjectDto orderDetailProject in this.ModelObject.OrderDetailProjects)
                {
                    // Added (increase) and Changed (decrease) links are turned back into None here. They then
                    // fall into the None check below, so their quantity also counts as committed.
                    switch (orderDetailProject.ProductionChange)
                    {
                        case OrderDetailProjectProductionChange.Added:
                            orderDetailProject.ProductionChange = OrderDetailProjectProductionChange.None;
                            quantityToAdd += orderDetailProject.Quantity;
                            break;
                        case OrderDetailProjectProductionChange.Changed:
                            orderDetailProject.ProductionChange = OrderDetailProjectProductionChange.None;
                            quantityToSubstract += orderDetailProject.Quantity;
                            break;
                    }

                    // Besides links that were None to begin with, Added and Changed links just
                    // reset above land here as well, so their quantity counts as committed too.
                    if (orderDetailProject.ProductionChange == OrderDetailProjectProductionChange.None)
                    {
                        quantityToDecommit += orderDetailProject.Quantity;
                    }

                    if (orderDetailProject.ProductionChange == OrderDetailProjectProductionChange.Deleted)
                    {
                        // Deleted links count negatively, while Changed links counted positively
                        // above, so the two offset each other before the absolute value is taken.
                        quantityToSubstract -= orderDetailProject.Quantity;
                    }
                }
                
                // Example: one Deleted link of 3 and no Changed link leaves -3, which becomes 3
                // here.
                quantityToSubstract = Math.Abs(quantityToSubstract);

                // Deleted links are dropped from the list. Every other link has now either been
                // reset to None or kept its state.
                this.ModelObject.OrderDetailProjects.RemoveAll(odp => odp.ProductionChange == OrderDetailProjectProductionChange.Deleted);
            }

            // The line's flag is cleared through the property setter, so the usual notification
            // path applies.
            this.ProductionChange = OrderDetailProductionChange.None;

            // The result never falls below the committed link quantity plus what is already
            // delivered. Example: Quantity 10, a None link of 6, a Deleted link of 4 and 2
            // delivered: 10-4=6 is under 6+2=8, so 8 is returned.
            if (this.Quantity - quantityToSubstract < quantityToDecommit + this.DeliveredQuantity)
            {
                return quantityToDecommit + this.DeliveredQuantity;
            }

            // Example: Quantity 10, None 4, Deleted 3, Added 2 and 1 delivered: committed is 6 and
            // 7 is not under 7, so the result is 10-3+2=9.
            return this.Quantity - quantityToSubstract + quantityToAdd;
        }

        public bool IsInProgress()
        {
            return this.ModelObject.Status == OrderDetailStatus.InProgress;
        }

        public void SetId(int newId)
        {
            // Non-positive ids are ignored, and an unchanged id is not rewritten.
            if (newId > 0)
            {
                if (this.ModelObject.Id != newId)
                {
                    this.ModelObject.Id = newId;
                }
            }
        }

        public void ReduceQuantityProductionChange()
        {
            if (this.ProductionChangeCanReduceQuantity)
            { 
                // Applies the reconciled quantity only when the Decrease request is backed by a
                // Deleted link.
                this.Quantity = this.ProcessProductionChange(); 
            }
        }

        public void IncreaseQuantityProductionChange()
        {
            if (this.ProductionChangeCanIncreaseQuantity)
            { 
                // Applies the reconciled quantity only when the Increase request is backed by an
                // Added link.
                this.Quantity = this.ProcessProductionChange(); 
            }
        }

        public void IgnoreProductionChange()
        {
            if (this.HasProductionChange)
            {
                // Runs the same reconciliation, which resets link states, drops Deleted links and
                // clears the flag, but discards the computed quantity, so Quantity is unchanged.
                this.ProcessProductionChange();
            }
        }

        public bool CanDeleteObject()
        {
            // Only lines still in progress can be deleted.
            return this.IsInProgress();
        }

        public bool IsReadOnlyProperty(string propertyName)
        {
            // A read-only owning list locks every property, Selected included.
            if (this.ViewModelList != null)
            {
                if (this.ViewModelList.IsReadOnly)
                {
                    return true;
                }
            }

            // Otherwise Selected is the one property reported as editable. Every other name is
            // read-only.
            if (propertyName == nameof(this.Selected))
            {
                return false;
            }

            return true;
        }

        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // While the owning list has list-changed events off, this returns early. Neither the
            // base notification nor the weight and amount updates below run in that state.
            if (this.ViewModelList != null)
            {
                if (!this.ViewModelList.RaiseListChangedEvents)
                {
                    return;
                }
            }

            if (propertyName != null)
            {
                switch (propertyName)
                {
                    case nameof(this.Profile):
                    case nameof(this.Product):
                    case nameof(this.Material):
                    case nameof(this.Treatment):
                        // Changing any article component zeroes both the article's Id and
                        // StockArticleId, so the line no longer refers to the previously
                        // identified stock article. The weight is then recomputed from the new
                        // components.
                        this.ModelObject.StockArticle.Id = 0;
                        this.ModelObject.StockArticleId = 0;
                        this.ModelObject.Weight = this.GetQuantityToWeight();
                        this.RaisePropertyChanged(nameof(this.Weight));
                        break;
                    case nameof(this.Quantity):
                    case nameof(this.Length):
                    case nameof(this.Width):
                        // A dimension or quantity change rewrites Weight and raises it. With
                        // valuation on, that Weight notification in turn recomputes Amount, which
                        // is how a Quantity change reaches Amount.
                        this.ModelObject.Weight = this.GetQuantityToWeight();
                        this.RaisePropertyChanged(nameof(this.Weight));
                        break;
                }
            }

            if (this.isValuationEnabled)
            {
                // For a pricing input, Amount is recomputed once. The guard is set first, so the
                // Amount notification that may follow falls into the last branch instead of
                // recomputing Price.
                if (!this.isProcessing && (propertyName == nameof(this.Unit) || propertyName == nameof(this.Price) || propertyName == nameof(this.AdditionalCost) ||
                    propertyName == nameof(this.Length) || propertyName == nameof(this.Width) || propertyName == nameof(this.Weight)))
                {
                    this.isProcessing = true;

                    this.Amount = this.CalculateAmount();
                }
                else if (!this.isProcessing && propertyName == nameof(this.Amount))
                {
                    this.isProcessing = true;
                    // Changing Amount directly derives Price in the reverse direction, with the
                    // guard set so the returning Price notification does not recompute Amount.
                    this.Price = this.CalculatePrice();
                }
                else if (this.isProcessing && (propertyName == nameof(this.Amount) || propertyName == nameof(this.Price)))
                {
                    // The returning Amount or Price notification clears the guard, ready for the
                    // next user change.
                    this.isProcessing = false;
                }
            }

            // The base notification comes last. Nested notifications such as Weight therefore
            // reach listeners before the one for the property that caused them.
            base.RaisePropertyChanged(propertyName);
        }
    }
}
