/*
 * Wraps one supplier's answer to a line of a price enquiry so it can be edited in a grid. Answer
 * fields are read and written straight on the response DTO, and reference values come from the
 * enquiry line and its stock article. Each setter writes through SetPropertyValue and, when the
 * value changes, raises notifications for related fields. The RaisePropertyChanged override turns
 * those notifications into HelperStock recalculations of weight, amount, price and article
 * valuation price, with a flag that keeps one recalculation from starting another. Validation runs
 * through HasError and the IDataErrorInfo indexer, and IsReadOnlyProperty decides editability per
 * column.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Jalvavel.Logic;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Jalvavel.Forms.Plm.Stock
{
	/// <summary>
	/// ViewModel for <see cref="IPriceResponseDto"/>.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay ( "Id={this.Id}, pendId={this.PriceEnquiryDetailId}, supId={this.SupplierId}" )]
	internal class PriceResponseViewModel : ViewModelObjectBase<IPriceResponseDto>, IReadOnlyPropertyObject, SolveVanDataErrorInfo, IDataErrorInfo
	{
		/// <summary>
		/// The answer being edited; every Response* property and IsSelectedResponse read and write
		/// this object directly.
		/// </summary>
		private IPriceResponseDto _response;
		/// <summary>
		/// The enquiry line being answered; it supplies the enquiry sizes, status and stock
		/// article, and the constructor rejects it or its StockArticle being null.
		/// </summary>
		private IPriceEnquiryDetailDto _priceEnquiryDetail;
		private string _supplierName;
		/// <summary>
		/// Wrapper around the DTO's valuation unit, built lazily by the getter and kept until the
		/// setter replaces it.
		/// </summary>
		private UnitViewModel _responseValuationUnit;
		/// <summary>
		/// Grid selection state only; unlike IsSelectedResponse it is never written to the DTO.
		/// </summary>
		private bool _selected;
		private double _stockArticleValuationPrice;
		/// <summary>
		/// Set when RaisePropertyChanged starts a recalculation so the notifications raised by that
		/// recalculation do not start another one.
		/// </summary>
		private bool _isComputing;
		/// <summary>
		/// When true, IsReadOnlyProperty leaves only Selected editable, unless the list is
		/// read-only or the detail is cleared.
		/// </summary>
		private readonly bool _isReadOnlySelectable;

		/// <summary>
		/// When set, its IsReadOnly locks every column, and RaiseListChangedEvents being false
		/// makes RaisePropertyChanged return without notifying or recalculating.
		/// </summary>
		internal PriceResponseViewModelList ViewModelList { get; set; }

		public bool HasError
		{
			get
			{
				// Uses the same four checks as the indexer. A quantity of zero passes all of them,
				// so an unanswered line never reports an error.
				if ( this.HasErrorQuantity() )                  return true;
				if ( this.HasErrorPrice() )                     return true;
				if ( this.HasErrorValuationUnit() )             return true;
				if ( this.HasErrorAmount() )                    return true;
				return false;
			}
		}


		public override int Id
			=> ModelObject.Id;

		/// <summary>
		/// Gets underlying model object.
		/// </summary>
		public override IPriceResponseDto ModelObject
			=> _response;

		/// <summary>
		/// For PriceEnquiryDetailId 12 and SupplierId 7 this gives "Reponse_PendId12_SUPId7".
		/// </summary>
		[TradKeyWord ( "PriceResponse" )]
		public override string DisplayName
			=> string.Format ( "Reponse_PendId{0}_SUPId{1}", this.PriceEnquiryDetailId, this.SupplierId );

		/// <summary>
		/// Gets id of the price enquiry detail.
		/// </summary>
		public int PriceEnquiryDetailId
			=> ModelObject.PriceEnquiryDetailId;

		/// <summary>
		/// Gets index of the price enquiry detail.
		/// </summary>
		public int Index
			=> _priceEnquiryDetail.Index;

		public PriceEnquiryDetailStatus DetailStatus
			=> _priceEnquiryDetail.Status;

		public string DetailStatusLabel
			=> this.DetailStatus.GetTrad ();

		/// <summary>
		/// Gets value indicating whether the detail has status <see cref="PriceEnquiryDetailStatus.Cleared"/>.
		/// </summary>
		public bool IsClearedDetail
			=> this.DetailStatus == PriceEnquiryDetailStatus.Cleared;


		/// <summary>
		/// Gets stock article name.
		/// </summary>
		public string StockArticleName
			=> _priceEnquiryDetail.StockArticle.Name;

		/// <summary>
		/// Gets quantity from the detail.
		/// </summary>
		public double EnquiryQuantity
			=> _priceEnquiryDetail.Quantity;

		/// <summary>
		/// Gets/sets the response quantity.
		/// </summary>
		public double ResponseQuantity
		{
			get
				=> ModelObject.Quantity;

			set
			{
				const string propertyName = nameof ( IPriceResponseDto.Quantity );
				// The ResponsePrice notification comes first, and when no recalculation is running
				// it starts the amount recalculation in RaisePropertyChanged. The other
				// notifications refresh the dependent columns.
				if ( this.SetPropertyValue ( () => new PropertySetter<IPriceResponseDto> ( this, propertyName ), value, propertyName ) )
				{
					this.RaisePropertyChanged ( nameof ( this.ResponsePrice ) );
					this.RaisePropertyChanged ( nameof ( this.ResponseLength ) );
					this.RaisePropertyChanged ( nameof ( this.ResponseWidth ) );
					this.RaisePropertyChanged ( nameof ( this.ResponseValuationUnit ) );
					this.RaisePropertyChanged ( nameof ( this.ResponseAmount ) );
				}
			}
		}

		/// <summary>
		/// Gets length from the detail.
		/// </summary>
		public double? EnquiryLength
			=> _priceEnquiryDetail.Length;

		/// <summary>
		/// Gets/sets the response length.
		/// </summary>
		public double? ResponseLength
		{
			get
				=> ModelObject.Length;

			set
			{
				double? val = value;
				// Zero and negative lengths are stored as null, so entering 0 or -3 clears the
				// value and GetValidLength falls back to the enquiry length.
				if ( ( val != null ) && ( val <= 0 ) )
					val = null;

				const string propertyName = nameof ( IPriceResponseDto.Length );
				if ( this.SetPropertyValue ( () => new PropertySetter<IPriceResponseDto> ( this, propertyName ), val, propertyName ) )
					this.RaisePropertyChanged ( nameof ( ResponsePrice ) );
			}
		}

		/// <summary>
		/// Gets width from the detail.
		/// </summary>
		public double? EnquiryWidth
			=> _priceEnquiryDetail.Width;

		/// <summary>
		/// Gets/sets the response width.
		/// </summary>
		public double? ResponseWidth
		{
			get
				=> ModelObject.Width;
			set
			{
				double? val = value;
				// Same rule as ResponseLength: a zero or negative width becomes null so
				// GetValidWidth falls back to the enquiry width.
				if ( ( val != null ) && ( val <= 0 ) )
					val = null;

				const string propertyName = nameof ( IPriceResponseDto.Width );
				if ( this.SetPropertyValue ( () => new PropertySetter<IPriceResponseDto> ( this, propertyName ), val, propertyName ) )
					this.RaisePropertyChanged ( nameof ( ResponsePrice ) );
			}
		}

		/// <summary>
		/// Gets/sets the response weight.
		/// </summary>
		public double? ResponseWeight
		{
			get
				=> ModelObject.Weight;

			set
			{
				const string propertyName = nameof ( IPriceResponseDto.Weight );
				// A changed weight raises ResponseValuationUnit, which RaisePropertyChanged treats
				// as a trigger to recompute the amount.
				if ( this.SetPropertyValue ( () => new PropertySetter<IPriceResponseDto> ( this, propertyName ), value, propertyName ) )
					this.RaisePropertyChanged ( nameof ( this.ResponseValuationUnit ) );
			}
		}

		/// <summary>
		/// Gets/sets the response price.
		/// </summary>
		public double ResponsePrice
		{
			get
				=> ModelObject.Price;

			set
			{
				const string propertyName = nameof ( IPriceResponseDto.Price );
				// A changed price raises ResponseValuationUnit, which leads RaisePropertyChanged
				// to recompute the amount from the new price.
				if ( this.SetPropertyValue ( () => new PropertySetter<IPriceResponseDto> ( this, propertyName ), value, propertyName ) )
					this.RaisePropertyChanged ( nameof ( this.ResponseValuationUnit ) );
			}
		}

		/// <summary>
		/// Gets/sets the response valuation unit.
		/// </summary>
		public UnitViewModel ResponseValuationUnit
		{
			get
			{
				if ( _responseValuationUnit == null )
				{
					// A DTO without a unit leaves the field null, so the getter rebuilds the
					// wrapper each time until a unit exists.
					if ( this.ModelObject.ValuationUnit != null )
						_responseValuationUnit = new UnitViewModel ( this.ModelObject.ValuationUnit );
				}
				return _responseValuationUnit;
			}
			set
			{
				// This is a reference comparison, so assigning the same wrapper instance again
				// does nothing.
				if ( _responseValuationUnit != value )
				{
					_responseValuationUnit = value;
					UnitDto unit = null;
					// The as-cast yields null when the wrapped object is not a UnitDto, in which
					// case only the id below is written.
					if ( _responseValuationUnit != null )
						unit = _responseValuationUnit.ModelObject as UnitDto;
					// Clearing the unit writes id 0 together with a null unit.
					this.ModelObject.ValuationUnitId = _responseValuationUnit?.Id ?? 0;
					this.ModelObject.ValuationUnit = unit;
					// CallerMemberName passes "ResponseValuationUnit", one of the names
					// RaisePropertyChanged recalculates on.
					this.RaisePropertyChanged ();
					this.RaisePropertyChanged ( nameof ( this.ResponseValuationUnitLabel ) );
				}
			}
		}

		/// <summary>
		/// Gets label corresponding to <see cref="ResponseValuationUnit"/>.
		/// </summary>
		public string ResponseValuationUnitLabel
			=> this.ResponseValuationUnit?.ModelObject.Symbol ?? this.ResponseValuationUnit?.ModelObject.Name;


		/// <summary>
		/// Gets/sets the response amount.
		/// </summary>
		public double ResponseAmount
		{
			get => ModelObject.Amount;

			set
			{
				const string propertyName = nameof ( IPriceResponseDto.Amount );
				// Raising "ResponseAmount" makes RaisePropertyChanged derive the price back from
				// the amount when no recalculation is running.
				if ( this.SetPropertyValue ( () => new PropertySetter<IPriceResponseDto> ( this, propertyName ), value, propertyName ) )
					this.RaisePropertyChanged ();
			}
		}

		/// <summary>
		/// The answer's price expressed in the stock article's own valuation unit; it is held only
		/// on this view model and set by ComputeStockArticleValuationPrice.
		/// </summary>
		public double StockArticleValuationPrice
		{
			get => _stockArticleValuationPrice;
			set
			{
				if ( _stockArticleValuationPrice != value )
				{
					_stockArticleValuationPrice = value;
					this.RaisePropertyChanged ();
				}
			}
		}

		public string StockArticleValuationUnitLabel
		{
			get
			{
				// The constructor guarantees StockArticle, but ValuationUnit is dereferenced
				// without a check. The Symbol is used unless it is null, in which case the Name is
				// used.
				var valuationUnit = _priceEnquiryDetail.StockArticle.ValuationUnit;
				string ret = valuationUnit.Symbol;
				if ( ret == null )
					ret = valuationUnit.Name;
				return ret;
			}
		}

		/// <summary>
		/// Gets/sets the response comment.
		/// </summary>
		public string ResponseComment
		{
			get => ModelObject.Comment;
			set
			{
				const string propertyName = nameof ( IPriceResponseDto.Comment );
				if ( this.SetPropertyValue ( () => new PropertySetter<IPriceResponseDto> ( this, propertyName ), value, propertyName ) )
					this.RaisePropertyChanged ();
			}
		}

		/// <summary>
		/// Gets supplier id.
		/// </summary>
		public int SupplierId
			=> ModelObject.SupplierId;

		/// <summary>
		/// Gets supplier name.
		/// </summary>
		public string SupplierName
			=> _supplierName;

		/// <summary>
		/// Gets/sets the value indicating whether the response is selected.
		/// </summary>
		public bool IsSelectedResponse
		{
			get
				=> ModelObject.IsSelected;

			set
			{
				const string propertyName = nameof ( IPriceResponseDto.IsSelected );
				// Unlike Selected, this flag is stored on the DTO.
				if ( this.SetPropertyValue ( () => new PropertySetter<IPriceResponseDto> ( this, propertyName ), value, propertyName ) )
					this.RaisePropertyChanged ();
			}
		}

		/// <summary>
		/// Gets/sets the value indicating whether the response is currently selected.
		/// </summary>
		public bool Selected
		{
			get
				=> _selected;

			set
			{
				// The property name is passed explicitly, so this notification triggers none of
				// the recalculation branches.
				if ( _selected != value )
				{
					_selected = value;
					this.RaisePropertyChanged ( nameof ( this.Selected ) );
				}
			}
		}

		public bool AllowSavingIfError
			=> false;

		/// <summary>
		/// "Error" matches none of the indexer's column names, so this is always null; per-field
		/// messages come only from the indexer.
		/// </summary>
		public string Error
			=> this[nameof ( Error )];

		public string this[string columnName]
		{
			get
			{
				// Price, unit and amount share one message, while a negative quantity gets its own
				// translated key. Any other column returns null.
				if ( columnName == nameof ( ResponsePrice ) )
				{
					if ( this.HasErrorPrice () )
						return Traduction.TradWord ( "FieldNotCorrect" );
				}
				else if ( columnName == nameof ( ResponseValuationUnit ) )
				{
					if ( this.HasErrorValuationUnit () )
						return Traduction.TradWord ( "FieldNotCorrect" );
				}
				else if ( columnName == nameof ( ResponseAmount ) )
				{
					if ( this.HasErrorAmount () )
						return Traduction.TradWord ( "FieldNotCorrect" );
				}
				else if ( columnName == nameof ( ResponseQuantity ) )
				{
					if ( this.HasErrorQuantity () )
						return Traduction.TradWord ( "CurWrongValueSelected" );
				}

				return null;
			}
		}

		private bool HasErrorQuantity ()
		{
			// Only a negative quantity is wrong. Zero means the supplier gave no answer for this
			// line.
			if ( this.ResponseQuantity < 0 )
				return true;

			return false;
		}

		private bool HasErrorPrice ()
		{
			// A price, unit and amount are required only once the quantity is positive.
			if ( this.ResponseQuantity > 0 )
			{
				if ( this.ResponsePrice == 0 )
					return true;
			}

			return false;
		}

		private bool HasErrorValuationUnit ()
		{
			if ( this.ResponseQuantity > 0 )
			{
				if ( this.ResponseValuationUnit == null )
					return true;
			}

			return false;
		}

		private bool HasErrorAmount ()
		{
			if ( this.ResponseQuantity > 0 )
			{
				if ( this.ResponseAmount == 0 )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="PriceResponseViewModel"/>.
		/// </summary>
		public PriceResponseViewModel ( IPriceResponseDto response, IPriceEnquiryDetailDto priceEnquiryDetail, string supplierName, bool isReadOnlySelectable = false )

		{
			// All three checks must pass before any field is set. A null supplierName is accepted.
			if ( response == null )
				throw new ArgumentNullException ( nameof ( response ) );

			if ( priceEnquiryDetail == null )
				throw new ArgumentNullException ( nameof ( priceEnquiryDetail ) );

			if ( priceEnquiryDetail.StockArticle == null )
				throw new ArgumentNullException ( nameof ( priceEnquiryDetail.StockArticle ) );
			
			_response = response;
			_priceEnquiryDetail = priceEnquiryDetail;
			_supplierName = supplierName;

			// This must follow the assignments above because the computation reads both DTOs.
			// ViewModelList is still unset here, so the resulting notification is not suppressed.
			this.ComputeStockArticleValuationPrice ();

			_isReadOnlySelectable = isReadOnlySelectable;
		}

		private double GetValidLength ()
		{
			// Example: a response length of 2.5 gives 2.5. Null with an enquiry length of 3 gives
			// 3. Neither positive gives 0.
			var length = this.ResponseLength;

			if ( ( length != null ) && ( length > 0 ) )
				return length.Value;

			if ( _priceEnquiryDetail.Length > 0 )
				return _priceEnquiryDetail.Length;

			return 0;
		}

		private double GetValidWidth ()
		{
			// Same fallback as GetValidLength: a positive response width, else a positive enquiry
			// width, else 0.
			var width = this.ResponseWidth;

			if ( ( width != null ) && ( width > 0 ) )
				return width.Value;

			if ( _priceEnquiryDetail.Width > 0 )
				return _priceEnquiryDetail.Width;

			return 0;
		}

		public void InvertSelection ()
		{
			// A cleared detail keeps its selection state unchanged.
			if ( !this.IsClearedDetail )
				this.Selected = !this.Selected;
		}

		/// <summary>
		/// Call this method to compute <see cref="ResponseWeight"/>.
		/// </summary>
		public void ComputeWeight ()
		{
			// This is the quantity times the article's weight for the effective sizes. Assigning
			// ResponseWeight raises ResponseValuationUnit when the value changes.
			this.ResponseWeight = this.ResponseQuantity * HelperStock.GetStockArticleWeight ( _priceEnquiryDetail.StockArticle, this.GetValidLength (), this.GetValidWidth () );
		}

		/// <summary>
		/// Call this method to compute <see cref="ResponseAmount"/>.
		/// </summary>
		public void ComputeResponseAmount ()
		{
			// The response unit's category and coefficient drive the conversion. With no unit both
			// are passed as null.
			this.ResponseAmount = HelperStock.GetStockArticleAmount ( this.ResponseQuantity, this.ResponseValuationUnit?.Category, this.ResponseValuationUnit?.Coefficient, this.ResponsePrice, this.GetValidLength (), this.GetValidWidth (), this.ResponseWeight );
		}

		/// <summary>
		/// Call this method to compute <see cref="ResponsePrice"/>.
		/// </summary>
		public void ComputeResponsePrice ()
		{
			double price = HelperStock.GetStockArticlePrice ( this.ResponseQuantity, this.ResponseValuationUnit?.Category, this.ResponseValuationUnit?.Coefficient, this.ResponseAmount, this.GetValidLength (), this.GetValidWidth (), this.ResponseWeight );
			// A NaN result is stored as 0, so the price never holds NaN.
			this.ResponsePrice = double.IsNaN ( price ) ? 0 : price;
		}

		/// <summary>
		/// Call this method to compute <see cref="StockArticleValuationPrice"/>.
		/// </summary>
		public void ComputeStockArticleValuationPrice ()
		{
			if ( _priceEnquiryDetail?.StockArticle != null )
			{
				// This is the same formula as ComputeResponsePrice, but it uses the stock
				// article's valuation unit, so it gives the answer's price per article unit.
				double price = HelperStock.GetStockArticlePrice ( this.ResponseQuantity, _priceEnquiryDetail.StockArticle.ValuationUnit?.Category, _priceEnquiryDetail.StockArticle.ValuationUnit?.Coefficient, this.ResponseAmount, this.GetValidLength (), this.GetValidWidth (), this.ResponseWeight );
				this.StockArticleValuationPrice = double.IsNaN ( price ) ? 0 : price;
			}
			else
				this.StockArticleValuationPrice = 0;
		}

		/// <summary>
		/// Returns <c>false</c>.
		/// </summary>
		public bool CanDeleteObject ()
		{
			return false;
		}

		/// <summary>
		/// This is evaluated per column. A read-only list or a cleared detail locks everything, and
		/// a read-only-selectable answer unlocks only Selected. Otherwise Selected, the quantity and
		/// the comment are always editable, and the other figures only while the quantity is positive.
		/// </summary>
		public bool IsReadOnlyProperty ( string propertyName )
		{
			// A read-only list overrides every other rule below.
			if ( this.ViewModelList != null )
			{
				if ( this.ViewModelList.IsReadOnly )
					return true;
			}
			bool ret = true; // il faut que l'object soit readonly

			if ( this.IsClearedDetail )
				return ret;

			if ( _isReadOnlySelectable )
			{
				if ( propertyName == nameof ( this.Selected ) )
					ret = false;
				return ret;
			}

			if ( ( propertyName == nameof ( this.Selected ) ) || ( propertyName == nameof ( this.ResponseComment ) ) || ( propertyName == nameof ( this.ResponseQuantity ) ) )
				return false;

			// Figures are editable only while the quantity is positive; with zero they stay locked
			// because the quantity reset clears them.
			if ( this.ResponseQuantity > 0 )
			{
				if ( ( propertyName == nameof ( this.ResponsePrice ) ) || ( propertyName == nameof ( this.ResponseValuationUnit ) ) || ( propertyName == nameof ( this.ResponseAmount ) ) || ( propertyName == nameof ( this.ResponseWeight ) ) )
					return false;

				// A size can be answered only if the enquiry asked for a positive one.
				if ( ( propertyName == nameof ( this.ResponseLength ) ) && ( _priceEnquiryDetail.Length > 0 ) )
					ret = false;
				else if ( ( propertyName == nameof ( this.ResponseWidth ) ) && ( _priceEnquiryDetail.Width > 0 ) )
					ret = false;
			}

			return ret;
		}

		/// <summary>
		/// This method call <see cref="ViewModelObjectBase{T}.RaisePropertyChanged(string)"/> and performs some additional instructions.
		/// </summary>
		/// <param name="propertyName"></param>
		public override void RaisePropertyChanged ( [CallerMemberName] string propertyName = null )
		{
			// Returning here skips both the recalculations and the base notification.
			if ( ( this.ViewModelList != null ) && !this.ViewModelList.RaiseListChangedEvents )
				return;

			// Each assignment goes through its setter, so the nested notifications still run. For
			// example, clearing the length raises ResponsePrice.
			if ( ( propertyName == nameof ( ResponseQuantity ) ) && ( this.ResponseQuantity == 0 ) )     // this case handled before calling base method
			{
				this.ResponseLength = null;
				this.ResponseWidth = null;
				this.ResponsePrice = 0;
				this.ResponseAmount = 0;
				this.ResponseComment = null;
				this.ResponseValuationUnit = null;
			}
			else
			{
				// Weight is refreshed before the amount, because the amount calculation reads
				// ResponseWeight.
				if ( ( propertyName == nameof ( this.ResponseQuantity ) ) || ( propertyName == nameof ( this.ResponseLength ) ) || ( propertyName == nameof ( this.ResponseWidth ) ) )
					this.ComputeWeight ();

				// The first positive quantity defaults the unit to the article's valuation unit.
				// That setter re-enters this method with "ResponseValuationUnit".
				if ( ( propertyName == nameof ( this.ResponseQuantity ) ) && ( this.ResponseValuationUnit == null ) )
					this.ResponseValuationUnit = new UnitViewModel ( _priceEnquiryDetail.StockArticle.ValuationUnit );

				// The flag is set before computing, so the ResponseAmount notification from
				// ComputeResponseAmount passes through without recomputing the price.
				if ( !_isComputing && ( ( propertyName == nameof ( this.ResponseValuationUnit ) ) || ( propertyName == nameof ( this.ResponsePrice ) ) || ( propertyName == nameof ( this.ResponseLength ) ) || ( propertyName == nameof ( this.ResponseWidth ) ) || ( propertyName == nameof ( this.ResponseQuantity ) ) ) )
				{
					_isComputing = true;
					this.ComputeResponseAmount ();
					this.ComputeStockArticleValuationPrice ();
				}
				else if ( !_isComputing && ( propertyName == nameof ( this.ResponseAmount ) ) )
				{
					_isComputing = true;
					this.ComputeResponsePrice ();
					this.ComputeStockArticleValuationPrice ();
				}
				else if ( _isComputing && ( propertyName != nameof ( this.ResponseAmount ) ) && ( propertyName != nameof ( this.ResponsePrice ) ) )
					_isComputing = false;
			}

			// Reached for every name unless notifications are suppressed, including after the
			// zero-quantity reset.
			base.RaisePropertyChanged ( propertyName );
		}
	}
}
