/*
 * Wraps one stock movement record for display: flat properties read straight from the record,
 * while child view models for profile, material, treatment, product, plate offcut, tracking and
 * location are built on first read and cached in private fields. The name properties read the
 * record's nested objects directly, so they do not force those child view models to be built.
 * DetailedOrigin turns the movement's origin and type into a translated label, and for nesting
 * inputs it looks up a parent movement in the owning list. Weight uses the stored value when
 * present and otherwise computes it from quantity and article dimensions.
 */
using System;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic;
using Jalvavel.Processes.Api.Model.ViewModels;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
	[DebuggerDisplay("DisplayName={this.DisplayName}")]
	internal class StockMovementViewModel : ViewModelObjectBase<IStockMovementDto>,
		ValvoNia.Base.Data.IReadOnlyPropertyObject
	{
		/// <summary>
		/// Owning list, used by DetailedOrigin to find a parent movement and read by
		/// IsReadOnlyProperty; null while the item is not in a list.
		/// </summary>
		internal StockMovementViewModelList ViewModelList { get; set; }

		#region Properties

		public override IStockMovementDto ModelObject => stockMovementDto;

		#region Properties

		public override int Id => stockMovementDto.Id;


		#region StockMovement

		public int CompanyId => stockMovementDto.CompanyId;

		public DateTime StockMvtDateTime => stockMovementDto.MvtDateTime;

		public StockMovementType StockMvtType => stockMovementDto.MvtType;

		public StockMovementOrigin StockMvtOrigin => stockMovementDto.MvtOrigin;

		public double Length => stockMovementDto.Length;

		public double Width => stockMovementDto.Width;

		public double Quantity => stockMovementDto.Quantity;

		#endregion

		#region StockArticle

		/// <summary>
		/// Built once from the article's profile and cached; while the article has no profile it
		/// stays null and every read checks again. The record's StockArticle must not be null here.
		/// </summary>
		public ProfileViewModel Profile
		{
			get
			{
				if (profileViewModel == null)
				{
					if (stockMovementDto.StockArticle.Profile != null)
					{
						profileViewModel = new ProfileViewModel(stockMovementDto.StockArticle.Profile);
					}
				}

				return profileViewModel;
			}
		}

		/// <summary>
		/// Null when the record's article carries no profile.
		/// </summary>
		public string ProfileName => stockMovementDto?.StockArticle?.Profile?.Name ?? Profile?.Name;

		/// <summary>
		/// Same build-once-and-cache rule as Profile, taken from the article's material.
		/// </summary>
		public MaterialViewModel Material
		{
			get
			{
				if (materialViewModel == null)
				{
					if (stockMovementDto.StockArticle.Material != null)
					{
						materialViewModel = new MaterialViewModel(stockMovementDto.StockArticle.Material);
					}
				}

				return materialViewModel;
			}
		}

		public string MaterialName => stockMovementDto?.StockArticle?.Material?.Name ?? Material?.Name;

		/// <summary>
		/// Same build-once-and-cache rule as Profile, taken from the article's treatment.
		/// </summary>
		public TreatmentViewModel Treatment
		{
			get
			{
				if (treatmentViewModel == null)
				{
					if (stockMovementDto.StockArticle.Treatment != null)
					{
						treatmentViewModel = new TreatmentViewModel(stockMovementDto.StockArticle.Treatment);
					}
				}

				return treatmentViewModel;
			}
		}

		public string TreatmentName => stockMovementDto?.StockArticle?.Treatment?.Name ?? Treatment?.Name;

		/// <summary>
		/// Same build-once-and-cache rule as Profile, taken from the article's product.
		/// </summary>
		public ProductViewModel Product
		{
			get
			{
				if (productViewModel == null)
				{
					if (stockMovementDto.StockArticle.Product != null)
					{
						productViewModel = new ProductViewModel(stockMovementDto.StockArticle.Product);
					}
				}

				return productViewModel;
			}
		}

		public string ProductName => stockMovementDto?.StockArticle?.Product?.Name ?? Product?.Name;

		#endregion

		#region PlateOffcut

		/// <summary>
		/// Taken from the movement's own plate offcut, not from the stock article.
		/// </summary>
		public PlateOffcutViewModel PlateOffcut
		{
			get
			{
				if (plateOffcutViewModel == null)
				{
					if (stockMovementDto.PlateOffcut != null)
					{
						plateOffcutViewModel = new PlateOffcutViewModel(stockMovementDto.PlateOffcut);
					}
				}

				return plateOffcutViewModel;
			}
		}

		public string PlateOffcutName => stockMovementDto?.PlateOffcut?.Name;

		#endregion

		#region Tracking

		/// <summary>
		/// Passes on the valuation flag fixed at construction.
		/// </summary>
		public TrackingViewModel Tracking
		{
			get
			{
				if (trackingViewModel == null)
				{
					if (stockMovementDto.Tracking != null)
					{
						trackingViewModel = new TrackingViewModel(isValuationEnabled, stockMovementDto.Tracking);
					}
				}

				return trackingViewModel;
			}
		}

		public string TrackingNumber => stockMovementDto?.Tracking?.Number ?? Tracking?.Number;

		#endregion

		#region Location

		public LocationViewModel Location
		{
			get
			{
				if (locationViewModel == null)
				{
					if (stockMovementDto.Location != null)
					{
						locationViewModel = new LocationViewModel(stockMovementDto.Location);
					}
				}

				return locationViewModel;
			}
		}

		/// <summary>
		/// Null when the movement has no location or the location has no storage.
		/// </summary>
		public string StorageName => stockMovementDto?.Location?.Storage?.Name ?? Location?.Storage?.Name;

		public string LocationName => stockMovementDto?.Location?.Name ?? Location?.Name;
		
		#endregion

		public string UserName => stockMovementDto.UserName;

		public string EmployeeName => stockMovementDto.EmployeeName;

		/// <summary>
		/// A stored weight wins; only a null one is computed, e.g. no stored weight, quantity 3 and
		/// a one-piece weight of 2.5 gives 7.5.
		/// </summary>
		public double? Weight => stockMovementDto.Weight ?? GetComputedWeight();

		public double? Price => stockMovementDto.Price;

		/// <summary>
		/// Null when the article has no valuation unit; the article itself must be set.
		/// </summary>
		public string UnitName => stockMovementDto.StockArticle.ValuationUnit?.Name;
		#endregion

		/// <summary>
		/// Chooses the label by origin first, then by type; any pair not handled below, such as a
		/// type other than Input or Exit under Inventory, returns an empty string.
		/// </summary>
		public string DetailedOrigin
		{
			get
			{
				string origin = string.Empty;
				switch (ModelObject.MvtOrigin)
				{
					case StockMovementOrigin.Inventory:
						switch (ModelObject.MvtType)
						{
							case StockMovementType.Input:
								// A positive OriginId selects the remaining-inventory label; a
								// null or zero one selects the plain label.
								if (ModelObject.OriginId != null && ModelObject.OriginId > 0)
								{
									origin = Traduction.TradWord("Inventaire restant");
								}else
								{
									origin = Traduction.TradWord("Inventaire");
								}
								break;
							case StockMovementType.Exit:
								if (ModelObject.OriginId != null && ModelObject.OriginId > 0)
								{
									origin = Traduction.TradWord("Inventaire négatif restant");
								}
								else
								{
									origin = Traduction.TradWord("Inventaire négatif");
								}
								break;
						}
						break;

					case StockMovementOrigin.Set:
						switch (ModelObject.MvtType)
						{
							case StockMovementType.Input:
								// Example: data string "A" and first integer 4 give the translated
								// word followed by " : A/4".
								origin = string.Format("{0} : {1}/{2}", Traduction.TradWord("Set"),
									stockMovementDto.OriginDataString, stockMovementDto.OriginDataInt1);
								break;
							case StockMovementType.Exit:
								// A first integer of zero or below selects the safety-stock label
								// instead of the usage text.
								if (ModelObject.OriginDataInt1 > 0)
								{
									origin = string.Format("{0} : {1}/{2}", Traduction.TradWord("Utilisé pour :"),
									stockMovementDto.OriginDataString, stockMovementDto.OriginDataInt1);
								}else
								{
									origin = Traduction.TradWord("Stock de sécurité");
								}
								break;
						}
						break;
					case StockMovementOrigin.Nesting:
						origin = Traduction.TradWord("Nesting");
						if (ModelObject.MvtType == StockMovementType.Exit)
						{
							// An exit adds two lines under the nesting label: the translated PL
							// tag with the first integer, then the second integer.
							origin = origin + Environment.NewLine
								+ Traduction.TradWord("PL")
								+ " : "
								+ stockMovementDto.OriginDataInt1
								+ Environment.NewLine
								+ stockMovementDto.OriginDataInt2;
						}
						else if (ModelObject.MvtType == StockMovementType.Input)
						{
							// An input with an OriginId but neither integer set takes both
							// integers from the movement in the same list whose Id equals
							// OriginId, and only when both of that movement's integers are
							// positive; otherwise the label stays the bare nesting text. A null
							// OriginId fails the comparison, so .Value below is only read when it
							// holds a value.
							if (stockMovementDto.OriginId > 0 && ViewModelList != null && stockMovementDto.OriginDataInt1 <= 0 && stockMovementDto.OriginDataInt2 <= 0)
							{
								int smtId = stockMovementDto.OriginId.Value;
								StockMovementViewModel parentMovement = ViewModelList.FirstOrDefault(smt => smt.Id == smtId);
								if (parentMovement != null && parentMovement.ModelObject.OriginDataInt1 > 0 && parentMovement.ModelObject.OriginDataInt2 > 0)
								{
									origin = origin + Environment.NewLine
										+ Traduction.TradWord("PL")
										+ " : "
										+ parentMovement.ModelObject.OriginDataInt1
										+ Environment.NewLine
										+ parentMovement.ModelObject.OriginDataInt2;
								}
							}
						}
						break;
					case StockMovementOrigin.Order:
						// Shows the record's creation date as day/month/year, not the movement
						// date.
						origin = Traduction.TradWord("CdA") + " : " + stockMovementDto.CreationDateTime.ToString("dd/MM/yyyy");
						break;
					case StockMovementOrigin.Reception:
						origin = Traduction.TradWord("Réception de commande");
						break;
					case StockMovementOrigin.Delivery:
						// The translated text is used as the format string, so any translation
						// must keep the {0} placeholder.
						origin = string.Format(Traduction.TradWord("Bon de livraison {0}"), stockMovementDto.OriginDataString);
						break;

					case StockMovementOrigin.Recover:
						origin = string.Format(Traduction.TradWord("Utilisée dans la PL {0}"), stockMovementDto.OriginDataString);
						break;
				}


				return origin;
			}
		}

		public string CertificateNumber => stockMovementDto.CertificateNumber;

		public string CertificateTypeText => stockMovementDto.CertificateTypeText;
		public string HeatsText => stockMovementDto.HeatsText;

		#region Display

		[TradKeyWord("Detail")]
		public override string DisplayName
		{
			get
			{
				// Joins the type and origin descriptions, the three names and the length with
				// single spaces; a missing name leaves an empty slot between two spaces.
				string displayName = StockMvtType.GetDescription() + " "
									 + StockMvtOrigin.GetDescription()
									 + " " + $"{ProfileName}"
									 + " " + $"{MaterialName}"
									 + " " + $"{TreatmentName}"
									 + " " + $"{Length}";

				// Width is added only when positive, so a length of 6000 with width 1500 ends in
				// "6000 x 1500".
				if (Width > 0)
				{
					displayName = displayName + " x " + Width;
				}

				return displayName;
			}
		}

		#endregion

		#endregion

		#region Members
		#region Fields

		/// <summary>
		/// Fixed at construction and handed to TrackingViewModel.
		/// </summary>
		private readonly bool isValuationEnabled;

		/// <summary>
		/// The wrapped record; never null once either constructor has run.
		/// </summary>
		private IStockMovementDto stockMovementDto;

		private ProfileViewModel profileViewModel;

		private MaterialViewModel materialViewModel;

		private TreatmentViewModel treatmentViewModel;

		private ProductViewModel productViewModel;

		private TrackingViewModel trackingViewModel;

		private LocationViewModel locationViewModel;

		private PlateOffcutViewModel plateOffcutViewModel;

		#endregion

		#region Constructor(s)

		/// <summary>
		/// Starts from an empty record.
		/// </summary>
		public StockMovementViewModel(bool isValuationEnabled)
		{
			this.isValuationEnabled = isValuationEnabled;
			this.stockMovementDto = new StockMovementDto();
		}

		/// <summary>
		/// Rejects a null record so the getters can read it without checks.
		/// </summary>
		public StockMovementViewModel(bool isValuationEnabled, IStockMovementDto stockMovement)
		{
			if (stockMovement == null)
			{
				throw new ArgumentNullException(nameof(stockMovement));
			}

			this.isValuationEnabled = isValuationEnabled;
			this.stockMovementDto = stockMovement;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Multiplies the quantity by the weight of one piece for the article and its dimensions,
		/// e.g. quantity 2 with a one-piece weight of 12.5 gives 25.
		/// </summary>
		public double GetComputedWeight()
		{
			return (ModelObject.Quantity * Logic.HelperStock.GetStockArticleWeight(ModelObject.StockArticle,
				ModelObject.Length.ToDoubleEx(0), ModelObject.Width.ToDoubleEx(0)));
		}

		/// <summary>
		/// Only movements whose origin is Order are refused; every other origin may be deleted.
		/// </summary>
		public bool CanDeleteObject()
		{
			return !(this.StockMvtOrigin == StockMovementOrigin.Order);
		}

		#endregion

		#endregion

		#region IReadOnlyPropertyObject Members

		/// <summary>
		/// Returns true for every property name, with or without an owning list.
		/// </summary>
		public bool IsReadOnlyProperty(string propertyName)
		{
			if (ViewModelList != null)
			{
				bool isReadOnly = ViewModelList.IsReadOnly;
				return true;
			}

			return true;
		}

		#endregion

	}
}
