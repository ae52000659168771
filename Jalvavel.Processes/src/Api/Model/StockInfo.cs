/*
 * Holds one stock record and implements IStockInfo with plain get/set properties, all of them
 * backed by private fields. The record covers profile, material and treatment names with their
 * ids, quantity, four length and width measurements, heat number, certificate, job and two stock
 * piece ids. It also carries storage and location names and ids for the stock and for its remnant,
 * a plate offcut reference, three comments and a barcode. The copy constructor, reached through
 * Clone, copies every property into a new instance and builds a new Measurement from each non-null
 * measurement instead of reusing the source's object. A record built with the parameterless
 * constructor starts from the field initializers alone.
 */
using System.Diagnostics;
using ValvoNia;
using ValvoNia.Base;

namespace Jalvavel.Processes.Api.Model
{
    /// <summary>
    /// In the debugger an instance is summarized by these nine properties instead of by its type
    /// name.
    /// </summary>
    [DebuggerDisplay("PcsId={PcsId}, " +
                     "Job={Job}, " +
                     "Profile={Profile}, " +
                     "Material={Material}, " +
                     "HeatNumber={HeatNumber}, " +
                     "Location={Location}, " +
                     "Length={Length}, " +
                     "Width={Width}, " +
                     "Quantity={Quantity}")]
	public class StockInfo : Processes.Api.Model.Interfaces.IStockInfo
	{
		#region data members

		private int _pcsId;
		private bool _isDefault;
		private bool _isMandatory;
		private string _profile;
		/// <summary>
		/// Profile, material and treatment ids start at -1 rather than the int default of 0; a new
		/// record keeps -1 until a value is set, and a copy carries over whatever the source holds.
		/// </summary>
		private int _prfId = -1;
		private string _material;
		private int _matId = -1;
		private string _treatment;
		private int _trtId = -1;
		private int _quantity;
		private Measurement _length;
		private Measurement _expectedRemnantLength;
		private Measurement _ribMaxLength;
		/// <summary>
		/// Width is the only measurement with a default instance, zero in millimetres, while
		/// Length, ExpectedRemnantLength and RibMaxLength start as null.
		/// </summary>
		private Measurement _width = new Measurement(ValvoNia.Base.Enums.UOM.MM, 0, true);
		private string _heatNumber;
		private string _certificate;
		private string _job;
		private string _stockPieceId1;
		private string _stockPieceId2;
	    private string _storage;
	    /// <summary>
	    /// Storage, location and remnant ids start at 0, unlike the profile, material and treatment
	    /// ids.
	    /// </summary>
	    private int _storageId;
	    private string _location;
	    private int _locationId;
	    private string _remnantStorage;
	    private int _remnantStorageId;
	    private string _remnantLocation;
	    private int _remnantLocationId;
	    private string _plateOffcut;
	    /// <summary>
	    /// Nullable, unlike every other id here, so a record can hold no offcut id at all, and a
	    /// copy keeps that null.
	    /// </summary>
	    private int? _plateOffcutId;
	    private string _comment1;
	    private string _comment2;
	    private string _comment3;
	    private string _stockBarCode;

	    #endregion

		#region properties

        public int PcsId
        {
            get { return _pcsId; }
            set { _pcsId = value; }
        }

        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        public bool IsMandatory
        {
            get { return _isMandatory; }
            set { _isMandatory = value; }
        }

        public string Profile
        {
            get { return _profile; }
            set { _profile = value; }
        }

        public int PrfId
        {
            get { return _prfId; }
            set { _prfId = value; }
        }

        public string Material
        {
            get { return _material; }
            set { _material = value; }
        }

        public int MatId
        {
            get { return _matId; }
            set { _matId = value; }
        }

        public string Treatment
        {
            get { return _treatment; }
            set { _treatment = value; }
        }

        public int TrtId
        {
            get { return _trtId; }
            set { _trtId = value; }
        }

        public int Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        public Measurement Length
        {
            get { return _length; }
            set { _length = value; }
        }

        public Measurement ExpectedRemnantLength
        {
            get { return _expectedRemnantLength; }
            set { _expectedRemnantLength = value; }
        }

        public Measurement RibMaxLength
        {
            get { return _ribMaxLength; }
            set { _ribMaxLength = value; }
        }

        public Measurement Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public string HeatNumber
        {
            get { return _heatNumber; }
            set { _heatNumber = value; }
        }

        public string Certificate
        {
            get { return _certificate; }
            set { _certificate = value; }
        }

        public string Job
        {
            get { return _job; }
            set { _job = value; }
        }

        public string StockPieceId1
        {
            get { return _stockPieceId1; }
            set { _stockPieceId1 = value; }
        }

        public string StockPieceId2
        {
            get { return _stockPieceId2; }
            set { _stockPieceId2 = value; }
        }

        public string Storage
        {
            get { return _storage; }
            set { _storage = value; }
        }

        public int StorageId
        {
            get { return _storageId; }
            set { _storageId = value; }
        }

        public string Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public int LocationId
        {
            get { return _locationId; }
            set { _locationId = value; }
        }

        public string RemnantStorage
        {
            get { return _remnantStorage; }
            set { _remnantStorage = value; }
        }

        public int RemnantStorageId
        {
            get { return _remnantStorageId; }
            set { _remnantStorageId = value; }
        }

        public string RemnantLocation
        {
            get { return _remnantLocation; }
            set { _remnantLocation = value; }
        }

        public int RemnantLocationId
        {
            get { return _remnantLocationId; }
            set { _remnantLocationId = value; }
        }

        public string PlateOffcut
        {
            get { return _plateOffcut; }
            set { _plateOffcut = value; }
        }

        public int? PlateOffcutId
        {
            get { return _plateOffcutId; }
            set { _plateOffcutId = value; }
        }

        public string Comment1
        {
            get { return _comment1; }
            set { _comment1 = value; }
        }

        public string Comment2
        {
            get { return _comment2; }
            set { _comment2 = value; }
        }

        public string Comment3
        {
            get { return _comment3; }
            set { _comment3 = value; }
        }

        public string StockBarCode
        {
            get { return _stockBarCode; }
            set { _stockBarCode = value; }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Leaves every field at its initializer: three ids at -1, the other int ids at 0,
        /// PlateOffcutId null, Width zero millimetres, and all strings and the other measurements
        /// null.
        /// </summary>
        public StockInfo()
        {
        }

	    /// <summary>
	    /// Reads stockInfo's properties without a null check, so passing null throws a
	    /// NullReferenceException. Strings and value-typed properties are assigned directly;
	    /// strings are immutable, so sharing them does not link the two records.
	    /// </summary>
	    public StockInfo(StockInfo stockInfo)
	    {
	        PcsId = stockInfo.PcsId;
	        PrfId = stockInfo.PrfId;
	        Treatment = stockInfo.Treatment;
	        TrtId = stockInfo.TrtId;
	        IsDefault = stockInfo.IsDefault;
	        IsMandatory = stockInfo.IsMandatory;
	        Material = stockInfo.Material;
	        Quantity = stockInfo.Quantity;

	        Profile = stockInfo.Profile;
	        MatId = stockInfo.MatId;
	        // Each measurement is rebuilt through Measurement's own constructor only when the
	        // source has one; a null source stays null. For example, a source whose Width was set
	        // to null yields a copy with a null Width, not the zero-millimetre default from the
	        // field initializer.
	        Length = stockInfo.Length != null ? new Measurement(stockInfo.Length) : null; 
            Width = stockInfo.Width != null ? new Measurement(stockInfo.Width) : null;
	        // Copies the nullable id as is, so a source with no offcut id gives a copy with none,
	        // and a source holding 5 gives a copy holding 5.
	        PlateOffcutId = stockInfo.PlateOffcutId;
	        PlateOffcut = stockInfo.PlateOffcut;
	        ExpectedRemnantLength = stockInfo.ExpectedRemnantLength != null ? new Measurement(stockInfo.ExpectedRemnantLength) : null;
	        RibMaxLength = stockInfo.RibMaxLength != null ? new Measurement(stockInfo.RibMaxLength) : null;
	        HeatNumber = stockInfo.HeatNumber;
	        RemnantStorageId = stockInfo.RemnantStorageId;
	        StockPieceId1 = stockInfo.StockPieceId1;
	        StorageId = stockInfo.StorageId;
	        RemnantStorage = stockInfo.RemnantStorage;
	        Certificate = stockInfo.Certificate;
	        Storage = stockInfo.Storage;
	        StockPieceId2 = stockInfo.StockPieceId2;
	        Job = stockInfo.Job;
	        Comment3 = stockInfo.Comment3;
	        StockBarCode = stockInfo.StockBarCode;
	        Comment1 = stockInfo.Comment1;
	        LocationId = stockInfo.LocationId;
	        RemnantLocationId = stockInfo.RemnantLocationId;
	        Comment2 = stockInfo.Comment2;
	        Location = stockInfo.Location;
	        RemnantLocation = stockInfo.RemnantLocation;
		}

        #endregion

        #region public functions

        /// <summary>
        /// Returns a new record built by the copy constructor. Reassigning a property on the clone,
        /// such as Quantity or Job, leaves the original unchanged. Whether a Measurement on the
        /// clone is independent of the original's depends on what Measurement's constructor copies.
        /// </summary>
        public StockInfo Clone()
        {
            return new StockInfo(this);
        }

        #endregion
    }
}
