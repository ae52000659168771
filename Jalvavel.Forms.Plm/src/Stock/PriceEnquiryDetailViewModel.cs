/*
 * Wraps one price enquiry detail DTO as a bindable view model. Scalar properties read straight
 * from the DTO and write through SetPropertyValue. Profile, Material, Treatment and Product are
 * lazily wrapped from the DTO's stock article, and setting one writes both its id and its DTO back
 * into that article. RaisePropertyChanged is the hub: a changed article component clears the
 * article ids, a change to a component, quantity, length or width recomputes Weight, and all of it
 * is skipped while the owning list has list-change events turned off. The production-change flags
 * and two methods let the line accept or reject a change coming from its linked purchase request
 * detail.
 */
using Core = ValvoNia;
#region

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ValvoNia.Base.Data;

#endregion

namespace Jalvavel.Forms.Plm.Stock
{
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, Index={this.Index}")]
    internal class PriceEnquiryDetailViewModel : ViewModelObjectBase<IPriceEnquiryDetailDto>, IReadOnlyPropertyObject
    {
        #region Properties

        /// <summary>
        /// Owning list, if any; RaisePropertyChanged reads only its RaiseListChangedEvents flag and
        /// does nothing while that flag is false.
        /// </summary>
        private PriceEnquiryDetailViewModelList viewModelList;

        /// <summary>
        /// The wrapped DTO is set once by a constructor and is never null afterwards, since the
        /// default constructor builds one and the other rejects null.
        /// </summary>
        private IPriceEnquiryDetailDto modelObject;

        internal PriceEnquiryDetailViewModelList ViewModelList
        {
            get => viewModelList;
            set => viewModelList = value;
        }

        public bool HasError => false;

        public override int Id => ModelObject.Id;

        public override IPriceEnquiryDetailDto ModelObject => modelObject;

        /// <summary>
        /// The display text is the line's Index as a string, so Index 3 shows "3".
        /// </summary>
        [Core.Base.Attributes.TradKeyWord("PriceEnquiryDetail")]
        public override string DisplayName => modelObject.Index.ToString();

        public int PriceEnquiryId
        {
            get => ModelObject.PriceEnquiryId;
            set => SetPropertyValue(() => new PropertySetter<IPriceEnquiryDetailDto>(this, nameof(PriceEnquiryId)), value);
        }

        public int Index
        {
            get => ModelObject.Index;
            set => SetPropertyValue(() => new PropertySetter<IPriceEnquiryDetailDto>(this, nameof(Index)), value);
        }

        private ProfileViewModel profile;
        public ProfileViewModel Profile
        {
            get
            {
                // Built once from the article's profile DTO and then cached; while the DTO has no
                // profile the getter returns null and tries again on the next read.
                if (profile == null)
                {
                    if (ModelObject.StockArticle.Profile != null)
                    {
                        profile = new ProfileViewModel(ModelObject.StockArticle.Profile);
                    }
                }

                return profile;  
            }
    
            set
            {
                // Assigning the instance already held fails this test, so nothing is written or
                // raised.
                if (profile != value)
                {
                    profile = value;
                    ProfileDto profileDto = null;
                    if (profile != null)
                        profileDto = profile.ModelObject as ProfileDto;
                    // The DTO is updated before the notifications below, so the weight recomputed
                    // inside RaisePropertyChanged already uses the new profile. Assigning null
                    // clears both ProfileId and Profile; a view model whose ModelObject is not a
                    // ProfileDto leaves the id set but the Profile DTO null.
                    ModelObject.StockArticle.ProfileId = profile?.Id;
                    ModelObject.StockArticle.Profile = profileDto;
                    // Raising the StockArticleDto.ProfileId name is what makes
                    // RaisePropertyChanged reset the article ids and recompute Weight; the Profile
                    // name itself would do neither.
                    RaisePropertyChanged(nameof(StockArticleDto.ProfileId));
                    RaisePropertyChanged(nameof(ProfileName));
                    RaisePropertyChanged(nameof(DisplayName));
                }
            }
        }

        /// <summary>
        /// Prefers the name on the DTO and falls back to the cached view model's name.
        /// </summary>
        public string ProfileName => ModelObject?.StockArticle?.Profile?.Name ?? Profile?.Name;
        
        private MaterialViewModel material;
        public MaterialViewModel Material
        {
            get
            {
                // Same lazy, cached pattern as Profile, reading the article's Material DTO.
                if (material == null)
                {
                    if (ModelObject.StockArticle.Material != null)
                    {
                        material = new MaterialViewModel(ModelObject.StockArticle.Material);
                    }
                }

                return material;  
            }
    
            set
            {
                if (material != value)
                {
                    material = value;
                    MaterialDto profileDto = null;
                    if (material != null)
                        profileDto = material.ModelObject as MaterialDto;
                    // As with Profile, the article is updated first, and the MaterialId name then
                    // triggers the id reset and weight recomputation.
                    ModelObject.StockArticle.MaterialId = material?.Id;
                    ModelObject.StockArticle.Material = profileDto;
                    RaisePropertyChanged(nameof(StockArticleDto.MaterialId));
                    RaisePropertyChanged(nameof(MaterialName));
                    RaisePropertyChanged(nameof(DisplayName));
                }
            }
        }
        
        public string MaterialName => ModelObject?.StockArticle?.Material?.Name ?? Material?.Name;


        private TreatmentViewModel treatment;
        public TreatmentViewModel Treatment
        {
            get
            {
                // Lazy, cached wrap of the article's Treatment DTO, built only when one is
                // present.
                if (treatment == null)
                {
                    if (ModelObject.StockArticle.Treatment != null)
                    {
                        treatment = new TreatmentViewModel(ModelObject.StockArticle.Treatment);
                    }
                }

                return treatment;  
            }
    
            set
            {
                if (treatment != value)
                {
                    treatment = value;
                    TreatmentDto profileDto = null;
                    if (treatment != null)
                        profileDto = treatment.ModelObject as TreatmentDto;
                    // The article is updated before raising TreatmentId, which drives the id reset
                    // and weight recomputation.
                    ModelObject.StockArticle.TreatmentId = treatment?.Id;
                    ModelObject.StockArticle.Treatment = profileDto;
                    RaisePropertyChanged(nameof(StockArticleDto.TreatmentId));
                    RaisePropertyChanged(nameof(TreatmentName));
                    RaisePropertyChanged(nameof(DisplayName));
                }
            }
        }

        public string TreatmentName => ModelObject?.StockArticle?.Treatment?.Name ?? Treatment?.Name;


        private ProductViewModel product;
        public ProductViewModel Product
        {
            get
            {
                if (product == null)
                {
                    // Lazy, cached wrap of the article's Product DTO, built only when one is
                    // present.
                    if (ModelObject.StockArticle?.Product != null)
                    {
                        product = new ProductViewModel(ModelObject.StockArticle.Product);
                    }
                }

                return product;  
            }
    
            set
            {
                if (product != value)
                {
                    product = value;
                    ProductDto productDto = null;
                    if (product != null)
                        productDto = product.ModelObject as ProductDto;
                    // The article is updated before raising ProductId, which drives the id reset
                    // and weight recomputation.
                    ModelObject.StockArticle.ProductId = product?.Id;
                    ModelObject.StockArticle.Product = productDto;
                    RaisePropertyChanged(nameof(StockArticleDto.ProductId));
                    RaisePropertyChanged(nameof(ProductName));
                    RaisePropertyChanged(nameof(DisplayName));
                }
            }
        }
        
        public string ProductName => ModelObject?.StockArticle?.Product?.Name ?? Product?.Name;

        public double Quantity
        {
            get =>ModelObject.Quantity;
            set => SetPropertyValue(() => new PropertySetter<IPriceEnquiryDetailDto>(this, nameof(Quantity)), value);
        }

        public double Length
        {
            get => ModelObject.Length;
            set => SetPropertyValue(() => new PropertySetter<IPriceEnquiryDetailDto>(this, nameof(Length)), value);
        }

        public double Width
        {
            get => ModelObject.Width;
            set => SetPropertyValue(() => new PropertySetter<IPriceEnquiryDetailDto>(this, nameof(Width)), value);
        }

        /// <summary>
        /// RaisePropertyChanged also writes Weight whenever quantity, length, width or a component
        /// changes, so a weight set by hand holds only until the next such change.
        /// </summary>
        public double? Weight
        {
            get => ModelObject.Weight;
            set => SetPropertyValue(() => new PropertySetter<IPriceEnquiryDetailDto>(this, nameof(Weight)), value);
        }

       

        public string Comment
        {
            get => ModelObject.Comment;
            set => SetPropertyValue(() => new PropertySetter<IPriceEnquiryDetailDto>(this, nameof(Comment)), value);
        }

        public string StatusLabel => ModelObject.Status.GetTrad();

        public PriceEnquiryDetailProductionChange ProductionChange
        {
            get => ModelObject.ProductionChange;
            set => SetPropertyValue(() => new PropertySetter<IPriceEnquiryDetailDto>(this, nameof(ProductionChange)), value);
        }

        /// <summary>
        /// Only Changed (a decrease) and Deleted count as production changes; NoChanges means no pending change.
        /// </summary>
        public bool HasProductionChange => ProductionChange == PriceEnquiryDetailProductionChange.Changed
                                        || ProductionChange == PriceEnquiryDetailProductionChange.Deleted;

        /// <summary>
        /// True for Changed or Deleted when a purchase request detail is linked; this gates
        /// IgnoreProductionChange.
        /// </summary>
        public bool ProductionChangeCanKeepQuantity => ModelObject.PurchaseRequestDetail != null
                                                    && (ProductionChange == PriceEnquiryDetailProductionChange.Changed
                                                     || ProductionChange == PriceEnquiryDetailProductionChange.Deleted);

        /// <summary>
        /// Only Changed with a linked detail qualifies; this gates ReduceQuantityProductionChange.
        /// </summary>
        public bool ProductionChangeCanReduceQuantity => ModelObject.PurchaseRequestDetail != null
                                                      && ProductionChange == PriceEnquiryDetailProductionChange.Changed;

        /// <summary>
        /// The Deleted counterpart of ProductionChangeCanReduceQuantity, again requiring a linked
        /// detail.
        /// </summary>
        public bool ProductionChangeCanDelete => ModelObject.PurchaseRequestDetail != null
                                              && ProductionChange == PriceEnquiryDetailProductionChange.Deleted;

        #endregion

        #region Constructors

        /// <summary>
        /// A new line starts with an empty stock article, so the component getters and GetWeight
        /// have an article to read, and with a quantity of 1.
        /// </summary>
        public PriceEnquiryDetailViewModel()
        {
            this.modelObject = new PriceEnquiryDetailDto()
            {
                StockArticle = new StockArticleDto(),
                Quantity = 1,
            };
        }

        /// <summary>
        /// Wraps an existing DTO as given; null is rejected with ArgumentNullException.
        /// </summary>
        public PriceEnquiryDetailViewModel(ZalneBex.Stock.IPriceEnquiryDetailDto priceEnquiryDetail)
        {
            this.modelObject = priceEnquiryDetail ?? throw new ArgumentNullException(nameof(priceEnquiryDetail));
        }

        #endregion

        #region Methods

        public bool IsInProgress()
        {
            return ModelObject.Status == PriceEnquiryDetailStatus.InProgress;
        }

        /// <summary>
        /// Writes the DTO id directly, without SetPropertyValue or any notification. Zero or
        /// negative ids are ignored, so SetId(0) leaves the current id as it was.
        /// </summary>
        public void SetId(int newId)
        {
            if (newId > 0)
            {
                if (ModelObject.Id != newId)
                {
                    ModelObject.Id = newId;
                }
            }
        }

        /// <summary>
        /// Multiplies the quantity by the per-piece weight that HelperStock computes from the
        /// article, length and width. For example, quantity 4 and a per-piece weight of 2.5 give
        /// 10.
        /// </summary>
        private double GetWeight()
        {
            return ModelObject.Quantity * HelperStock.GetStockArticleWeight(ModelObject.StockArticle,
                                    Length.ToDoubleEx(),
                                    Width.ToDoubleEx());
        }

        /// <summary>
        /// Accepts the lower need: the line takes the purchase request detail's current quantity
        /// and the change is cleared. Does nothing unless the change is a Changed (decrease) with a linked
        /// detail.
        /// </summary>
        public void ReduceQuantityProductionChange()
        {
            if (ProductionChangeCanReduceQuantity)
            {
                // The change is cleared before the quantity is set, so the quantity setter runs
                // with the line already back to NoChanges.
                ProductionChange = PriceEnquiryDetailProductionChange.NoChanges;
                // If the linked detail now holds 6, the line ends at 6 whatever quantity it had
                // before.
                Quantity = ModelObject.PurchaseRequestDetail.Quantity;
            }
        }

        /// <summary>
        /// Keeps the previous need: the quantity goes back to the purchase request detail's
        /// previous quantity, or 0 when there is none. Works for both Changed and Deleted.
        /// </summary>
        public void IgnoreProductionChange()
        {
            if (ProductionChangeCanKeepQuantity)
            {
                ProductionChange = PriceEnquiryDetailProductionChange.NoChanges;
                // Both steps also run for a Deleted change, so a deleted need whose previous
                // quantity was 5 leaves the line at 5 with the flag cleared.
                Quantity = ModelObject.PurchaseRequestDetail.PreviousQuantity.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Only an in-progress line that is not flagged IsPudLinkedNst can be deleted.
        /// </summary>
        public bool CanDeleteObject()
        {
            return IsInProgress() && !ModelObject.IsPudLinkedNst;
        }

        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// Reports every property name as read-only, whatever name is passed.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            return true;
        }

        public override void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // While the owning list suspends list-change events, the method returns before any
            // side effect: no article id reset, no weight recomputation and no base notification.
            if (this.ViewModelList != null)
            {
                if (!this.ViewModelList.RaiseListChangedEvents)
                    return;
            }
            if (propertyName == nameof(StockArticleDto.ProfileId)
                || propertyName == nameof(StockArticleDto.MaterialId)
                || propertyName == nameof(StockArticleDto.TreatmentId)
                || propertyName == nameof(StockArticleDto.ProductId))
            {
                // A changed profile, material, treatment or product no longer matches the stored
                // article, so both the article's own id and the line's StockArticleId are cleared
                // to 0.
                ModelObject.StockArticle.Id = 0;
                ModelObject.StockArticleId = 0;
            }
            if (propertyName == nameof(StockArticleDto.ProfileId)
                || propertyName == nameof(StockArticleDto.MaterialId)
                || propertyName == nameof(StockArticleDto.TreatmentId)
                || propertyName == nameof(StockArticleDto.ProductId)
                || propertyName == nameof(Quantity)
                || propertyName == nameof(Length)
                || propertyName == nameof(Width))
            {
                // Runs after the id reset and before the base notification. The Weight name is not
                // in this list, so a notification for Weight does not trigger another
                // recomputation.
                Weight = GetWeight();
            }
            // The notification reaches the base class only after the side effects above have been
            // applied.
            base.RaisePropertyChanged(propertyName);
        }

        #endregion
    }
}
