/*
 * Wraps a stock level DTO for a stock view, exposing the names of its profile, material,
 * treatment, product, plate offcut, tracking and location, each read from the DTO first and
 * otherwise through a child view model built on first use. The constructor works out a per-unit
 * weight, from the plate offcut when it has one and otherwise from the article and its dimensions,
 * and multiplies it into the stock, booked, available, purchase request and ordered weights once;
 * these stored figures do not follow later DTO changes. AddIfSame folds a matching row into this
 * one, and ChangeDisplayUnit chooses which profile name to show for a unit.
 */
using ZalneBex.Stock;
using ZalneBex.Nesting;
using System;
using System.Diagnostics;
using ZalneBex.Base;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Logic;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
	[DebuggerDisplay("DisplayName={this.DisplayName}, TrackingNumber={this.TrackingNumber}, ContractName={this.ContractName}, ProjectName={this.ProjectName}, LocationName={this.LocationName}")]
	internal class StockLevelViewModel : ViewModelObjectBase<IStockLevelDto>
	{
		private StockLevelViewModelList _ViewModelList;
		internal StockLevelViewModelList ViewModelList { get { return _ViewModelList; } set { _ViewModelList = value; } }

		private IStockLevelDto _ModelObject;
		public override IStockLevelDto ModelObject
		{
			get { return _ModelObject; }
		}
		/// <summary>
		/// StockLevelViewModel has no valid Id.
		/// </summary>
		public override int Id
		{
			get { return -1; }
		}

		private ProfileViewModel _Profile = null;
		public ProfileViewModel Profile
		{
			get
			{
				// Built on first read and then cached; when the article has no profile nothing is
				// cached, so each read checks the DTO again, and StockArticle itself must be
				// non-null or this throws.
				if (_Profile == null)
				{
					if (ModelObject.StockArticle.Profile != null)
						_Profile = new ProfileViewModel(ModelObject.StockArticle.Profile);
				}
				return _Profile;
			}
		}

		public string ProfileName
		{
			get
			{
				// When the DTO chain yields null, the fallback reads the Profile property, which
				// first tries to build that view model.
				return ModelObject?.StockArticle?.Profile?.Name ?? Profile?.Name;
			}
		}

		private string _ProfileNameDisplay;
		public string ProfileNameDisplay
		{
			get
			{
				return _ProfileNameDisplay;
			}
			set
			{
				// PropertyChanged is raised only on a real change, so repeated ChangeDisplayUnit
				// calls with the same result do not refresh bindings.
				if (_ProfileNameDisplay != value)
				{
					_ProfileNameDisplay = value;
					RaisePropertyChanged(nameof(ProfileNameDisplay));
				}
			}
		}

		private MaterialViewModel _Material = null;
		public MaterialViewModel Material
		{
			get
			{
				if (_Material == null)
				{
					if (ModelObject.StockArticle.Material != null)
						_Material = new MaterialViewModel(ModelObject.StockArticle.Material);
				}
				return _Material;
			}
		}
		public string MaterialName
		{
			get
			{
				return ModelObject?.StockArticle?.Material?.Name ?? Material?.Name;
			}
		}

		private TreatmentViewModel _Treatment = null;
		public TreatmentViewModel Treatment
		{
			get
			{
				if (_Treatment == null)
				{
					if (ModelObject.StockArticle.Treatment != null)
						_Treatment = new TreatmentViewModel(ModelObject.StockArticle.Treatment);
				}
				return _Treatment;
			}
		}
		public string TreatmentName
		{
			get
			{
				return ModelObject?.StockArticle?.Treatment?.Name ?? Treatment?.Name;
			}
		}

		private ProductViewModel _Product = null;
		public ProductViewModel Product
		{
			get
			{
				if (_Product == null)
				{
					if (ModelObject.StockArticle.Product != null)
						_Product = new ProductViewModel(ModelObject.StockArticle.Product);
				}
				return _Product;
			}
		}
		public string ProductName
		{
			get
			{
				return ModelObject?.StockArticle?.Product?.Name ?? Product?.Name;
			}
		}

		private PlateOffcutViewModel _PlateOffcut = null;
		public PlateOffcutViewModel PlateOffcut
		{
			get
			{
				if (_PlateOffcut == null)
				{
					if (ModelObject.PlateOffcut != null)
						_PlateOffcut = new PlateOffcutViewModel(ModelObject.PlateOffcut);
				}
				return _PlateOffcut;
			}
		}
		public string PlateOffcutName
		{
			get
			{
				return ModelObject?.PlateOffcut?.Name ?? PlateOffcut?.Name;
			}
		}

		private TrackingViewModel _Tracking = null;
		/// <summary>
		/// Might be null.
		/// </summary>
		public TrackingViewModel Tracking
		{
			get
			{
				if (_Tracking == null)
				{
					if (ModelObject.Tracking != null)
						_Tracking = new TrackingViewModel(_IsValuationEnabled, ModelObject.Tracking, Unite.Unit);
				}
				return _Tracking;
			}
		}
		public string TrackingNumber
		{
			get
			{
				return ModelObject?.Tracking?.Number ?? Tracking?.Number;
			}
		}

		private LocationViewModel _Location;
		public LocationViewModel Location
		{
			get
			{
				if (_Location == null)
				{
					if (ModelObject.Location != null)
						_Location = new LocationViewModel(ModelObject.Location);
				}
				return _Location;
			}
		}
		public string StorageName
		{
			get
			{
				return ModelObject?.Location?.Storage?.Name ?? Location?.Storage?.Name;
			}
		}
		public string LocationName
		{
			get
			{
				return ModelObject?.Location?.Name ?? Location?.Name;
			}
		}

		/// <summary>
		/// Length of raw material, not plate offcut. Included here to match visuals.
		/// </summary>
		public double Length
		{
			get { return ModelObject.Length; }
		}

		/// <summary>
		/// Width of raw material, not plate offcut. Included here to match visuals.
		/// </summary>
		public double Width
		{
			get { return ModelObject.Width; }
		}
		/// <summary>
		/// Set by the constructor; after AddIfSame it holds the sum of both rows' weights rather
		/// than one unit's weight.
		/// </summary>
		private double _Weight;
		/// <summary>
		/// The theorical weight of each unit.
		/// </summary>
		public double Weight
		{
			get { return _Weight; }
			private set { _Weight = value; }
		}
		private double _StockQuantity;
		/// <summary>
		/// Setting this from outside does not update StockWeight, which was derived in the
		/// constructor.
		/// </summary>
		public double StockQuantity
		{
			get { return _StockQuantity; }
			set { _StockQuantity = value; }
		}

		private double _StockWeight;
		public double StockWeight
		{
			get { return _StockWeight; }
			private set { _StockWeight = value; }
		}
		private double _BookedQuantity;
		public double BookedQuantity
		{
			get { return _BookedQuantity; }
			private set { _BookedQuantity = value; }
		}

		private double _BookedWeight;
		public double BookedWeight
		{
			get { return _BookedWeight; }
			private set { _BookedWeight = value; }
		}
		private double _OptionQuantity;
		public double OptionQuantity
		{
			get { return _OptionQuantity; }
			private set { _OptionQuantity = value; }
		}
		private double _AvailableQuantity;
		public double AvailableQuantity
		{
			get { return _AvailableQuantity; }
			private set { _AvailableQuantity = value; }
		}
		private double _AvailableWeight;
		public double AvailableWeight
		{
			get { return _AvailableWeight; }
			private set { _AvailableWeight = value; }
		}

		/// <summary>
		/// These four are nullable and lifted arithmetic keeps null: a null quantity gives a null
		/// weight, and adding null in AddIfSame makes the total null.
		/// </summary>
		private double? _PurchReqQuantity;
		public double? PurchReqQuantity
		{
			get { return _PurchReqQuantity; }
			private set { _PurchReqQuantity = value; }
		}

		private double? _PurchReqWeight;
		public double? PurchReqWeight
		{
			get { return _PurchReqWeight; }
			private set { _PurchReqWeight = value; }
		}
		private double? _OrderedQuantity;
		public double? OrderedQuantity
		{
			get { return _OrderedQuantity; }
			private set { _OrderedQuantity = value; }
		}
		private double? _OrderedWeight;
		public double? OrderedWeight
		{
			get { return _OrderedWeight; }
			private set { _OrderedWeight = value; }
		}

		public string TrackingCertificateNumber
		{
			get
			{
				return ModelObject?.Tracking?.Certificate?.Number ?? Tracking?.Certificate?.Number;
			}
		}

		public string TrackingCertificateSupplierName
		{
			get
			{
				return ModelObject?.Tracking?.Certificate?.Supplier?.Name ?? Tracking?.Certificate?.Supplier?.Name;
			}
		}

		public string TrackingHeatNumbers
		{
			get
			{
				return ModelObject?.Tracking?.HeatNumbers ?? Tracking?.HeatNumbers;
			}
		}

		public string TrackingRollingNumber
		{
			get
			{
				return ModelObject?.Tracking?.RollingNumber ?? Tracking?.RollingNumber;
			}
		}

		/// <summary>
		/// Nullable.
		/// </summary>
		public string ContractName
		{
			get
			{
				// Read only from the DTO, with no view model fallback.
				return ModelObject?.Contract?.Name;
			}
		}

		/// <summary>
		/// Nullable.
		/// </summary>
		public string ProjectName
		{
			get
			{
				return ModelObject?.Project?.Name;
			}
		}

		public string CertificateNumber
		{
			get
			{
				return ModelObject.CertificateNumber;
			}
		}
		
		public string CertificateTypeText
		{
			get
			{
				return ModelObject.CertificateTypeText;
			}
		}

		public string HeatsText
		{
			get
			{
				return ModelObject.HeatsText;
			}
		}
		/// <summary>
		/// Used only when the Tracking view model is built, so it must be set before Tracking is
		/// first read.
		/// </summary>
		private readonly bool _IsValuationEnabled;

		[TradKeyWord("Detail")]
		public override string DisplayName
		{
			get
			{
				string ret = "";
				// Profile-based articles get a composite text, others just the product name, which
				// may be null. Example: profile IPE100, material S235, no treatment, length 6000,
				// width 0, tracking T12 gives "IPE100 - S235 - 6000 - N°T12/."; a null name adds
				// nothing, and the numbers use the current culture's formatting.
				if (ModelObject.StockArticle.ProfileId > 0)
				{
					ret = ProfileName + " - " + MaterialName + TreatmentName + " - " + Length;
					// Width is shown only for positive values, so bars show a single length.
					if (Width > 0)
					{
						ret += " × " + Width;
					}
					if (!string.IsNullOrWhiteSpace(TrackingNumber))
					{
						ret += " - N°" + TrackingNumber + "/" + ".";
					}
				}
				else
				{
					ret = ProductName;
				}
				return ret;
			}
		}

		public StockLevelViewModel(bool isValuationEnabled)
		{
			_IsValuationEnabled = isValuationEnabled;
			// All quantities and weights stay at zero and the nullable ones at null, since only
			// the other constructor computes them.
			_ModelObject = new StockLevelDto();
		}

		public StockLevelViewModel(bool isValuationEnabled, IStockLevelDto stockLevel)
		{
			if (stockLevel == null)
				throw new ArgumentNullException("StockLevelViewModel.Ctor.StockLevel");

			_IsValuationEnabled = isValuationEnabled;
			_ModelObject = stockLevel;
			// A plate offcut's own weight wins over the weight worked out from the article's
			// length and width.
			if (ModelObject.PlateOffcut?.Weight != null)
			{
				Weight = ModelObject.PlateOffcut.Weight.Value;
			}
			else
			{
				// The DTO's length and width are used here, which are those of the raw material
				// and not of the offcut.
				Weight = HelperStock.GetStockArticleWeight(ModelObject.StockArticle, ModelObject.Length, ModelObject.Width);
			}
			StockQuantity = ModelObject.StockQuantity;
			// Example: weight 12.5 and stock quantity 4 give a stock weight of 50.
			StockWeight = StockQuantity * Weight;
			BookedQuantity = ModelObject.BookedQuantity;
			BookedWeight = BookedQuantity * Weight;
			OptionQuantity = ModelObject.OptionQuantity;
			AvailableQuantity = ModelObject.AvailableQuantity;
			AvailableWeight = AvailableQuantity * Weight;
			PurchReqQuantity = ModelObject.PurchReqQuantity;
			PurchReqWeight = PurchReqQuantity * Weight;
			OrderedQuantity = ModelObject.OrderedQuantity;
			OrderedWeight = OrderedQuantity * Weight;
		}

		/// <summary>
		/// Merge values if same profile, material, treatment, product, location and tracking. Weight, StockQuantity, Booked, etc. are added.
		/// </summary>
		/// <returns>True if operation was successful.</returns>
		public bool AddIfSame(StockLevelViewModel vmToAdd)
		{
			// These are cleared before any comparison, so this row loses its length, width and
			// plate offcut even when the method returns false. A PlateOffcut view model cached by
			// an earlier read is kept and still answers PlateOffcutName.
			ModelObject.Length = 0;
			ModelObject.Width = 0;
			ModelObject.PlateOffcut = null;

			// Keys are compared by the Id of the lazily built view models; when both sides lack a
			// view model, null equals null and the key counts as matching. vmToAdd must not be
			// null.
			if (Profile?.Id == vmToAdd.Profile?.Id)
			{
				if (Material?.Id == vmToAdd.Material?.Id)
				{
					if (Treatment?.Id == vmToAdd.Treatment?.Id)
					{
						if (Product?.Id == vmToAdd.Product?.Id)
						{
							if (Location?.Id == vmToAdd.Location?.Id)
							{
								if (Location?.Storage?.Id == vmToAdd.Location?.Storage?.Id)
								{
									if (Tracking?.Id == vmToAdd.Tracking?.Id)
									{
										// Every quantity and weight is summed with no
										// recomputation from Weight. Example: rows with stock
										// quantity 2 and 3 at weight 10 end with quantity 5 and
										// stock weight 50, and Weight becomes 20.
										Weight += vmToAdd.Weight;

										StockQuantity += vmToAdd.StockQuantity;
										StockWeight += vmToAdd.StockWeight;
										BookedQuantity += vmToAdd.BookedQuantity;
										BookedWeight += vmToAdd.BookedWeight;
										OptionQuantity += vmToAdd.OptionQuantity;
										AvailableQuantity += vmToAdd.AvailableQuantity;
										AvailableWeight += vmToAdd.AvailableWeight;
										// If either side is null the result is null, so one row
										// with no purchase request figure blanks the merged total.
										PurchReqQuantity += vmToAdd.PurchReqQuantity;
										PurchReqWeight += vmToAdd.PurchReqWeight;
										OrderedQuantity += vmToAdd.OrderedQuantity;
										OrderedWeight += vmToAdd.OrderedWeight;
										return true;
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		public void ChangeDisplayUnit(Unite displayUnit)
		{
			// Nothing changes when the article has no profile, so ProfileNameDisplay keeps its
			// earlier value, which is null until first set.
			if (ModelObject.StockArticle.Profile != null)
			{
				// No unit or the profile's own unit shows the profile's name; any other unit shows
				// the equality profile's name when one exists and falls back to the profile's own
				// name.
				if (displayUnit == Unite.None)
				{
					ProfileNameDisplay = ModelObject.StockArticle.Profile.Name;
				}
				else if (displayUnit == ModelObject.StockArticle.Profile.Unit)
				{
					ProfileNameDisplay = ModelObject.StockArticle.Profile.Name;
				}
				else if (ModelObject.StockArticle.EqualityProfile != null)
				{
					ProfileNameDisplay = ModelObject.StockArticle.EqualityProfile.Name;
				}
				else
				{
					ProfileNameDisplay = ModelObject.StockArticle.Profile.Name;
				}
			}
		}
	}
}
