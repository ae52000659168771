/*
 * Models one stock movement: a timestamped entry of a given type and origin that records quantity,
 * dimensions, price, weight and certificate text for a stock article at a storage location, with
 * optional tracking, plate offcut and project allocations. The constructor stamps the movement
 * time from the local clock, and every other property stores what it is given. Several references
 * come as an id plus an object, held in independent fields, so a caller that sets one must keep
 * the other consistent. Clone gives a shallow copy that shares its object references and Projects
 * list with the original.
 */
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// The StockArticle?.Id ?? StockArticleId term shows the attached article's id when an article
    /// object is present and falls back to the stored id when StockArticle is null.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, CompanyId={this.CompanyId}, StockArticleId={this.StockArticle?.Id ?? this.StockArticleId}, MvtDateTime={this.MvtDateTime}, MvtType={this.MvtType}, MvtOrigin={this.MvtOrigin}, Quantity={this.Quantity}, Length={this.Length}, Width={this.Width}")]
    public class StockMovement
       : LogicObjectInsert,
         IStockMovement
    {
        #region Constructor

        /// <summary>
        /// Only MvtDateTime gets a value here; CreationDateTime stays at default(DateTime), which
        /// is DateTime.MinValue, until a caller sets it, and Projects stays null.
        /// </summary>
        public StockMovement()
        {
            // DateTime.Now is local time, so the stamp depends on the machine's time zone; the
            // value passes through RemoveMs from ValvoNia.Base.Extensions before it is stored.
            this.MvtDateTime = DateTime.Now.RemoveMs();
        }
        #endregion

        #region Properties

        private int _companyId;

        public int CompanyId
        {
            get { return _companyId; }
            set
            {
                _companyId = value;
            }
        }

        private DateTime _mvtDateTime;

        public DateTime MvtDateTime
        {
            get { return _mvtDateTime; }
            set
            {
                _mvtDateTime = value;
            }
        }

        /// <summary>
        /// MvtType and MvtOrigin start at their enums' default value 0, since the constructor
        /// leaves them alone.
        /// </summary>
        private StockMovementType _mvtType;

        public StockMovementType MvtType
        {
            get { return _mvtType; }
            set
            {
                _mvtType = value;
            }
        }

        private StockMovementOrigin _mvtOrigin;

        public StockMovementOrigin MvtOrigin
        {
            get { return _mvtOrigin; }
            set
            {
                _mvtOrigin = value;
            }
        }

        double _length;

        public double Length
        {
            get { return _length; }
            set
            {
                _length = value;
            }
        }

        double _width;

        public double Width
        {
            get { return _width; }
            set
            {
                _width = value;
            }
        }

        /// <summary>
        /// Quantity is a double with no sign or range check, so any value set is kept as given.
        /// </summary>
        double _quantity;

        public double Quantity
        {
            get { return _quantity; }
            set
            {
                _quantity = value;
            }
        }

        /// <summary>
        /// OriginId and the OriginData string and integers below all start null and are stored
        /// without checks.
        /// </summary>
        int? _originId;

        public int? OriginId
        {
            get { return _originId; }
            set
            {
                _originId = value;
            }
        }

        private int _storageId;

        public int StorageId
        {
            get { return _storageId; }
            set
            {
                _storageId = value;
            }
        }

        /// <summary>
        /// For example, assigning a different object to Location leaves LocationId at its old
        /// number until LocationId is assigned too; the tracking, plate offcut and stock article
        /// pairs below behave the same way.
        /// </summary>
        private int _locationId;

        public int LocationId
        {
            get { return _locationId; }
            set
            {
                _locationId = value;
            }
        }

        private ILocation _location;

        public ILocation Location
        {
            get { return _location; }
            set
            {
                _location = value;
            }
        }

        /// <summary>
        /// TrackingId and PlateOffcutId are nullable, while StorageId, LocationId and
        /// StockArticleId are plain ints that start at 0.
        /// </summary>
        int? _trackingId;

        public int? TrackingId
        {
            get { return _trackingId; }
            set
            {
                _trackingId = value;
            }
        }

        ITracking _tracking;

        public ITracking Tracking
        {
            get { return _tracking; }
            set
            {
                _tracking = value;
            }
        }

        private int? _plateOffcutId;

        public int? PlateOffcutId
        {
            get { return _plateOffcutId; }
            set
            {
                _plateOffcutId = value;
            }
        }

        private IPlateOffcut _plateOffcut;

        public IPlateOffcut PlateOffcut
        {
            get { return _plateOffcut; }
            set
            {
                _plateOffcut = value;
            }
        }

        private int _stockArticleId;

        public int StockArticleId
        {
            get { return _stockArticleId; }
            set
            {
                _stockArticleId = value;
            }
        }

        private StockArticle _stockArticle;

        public StockArticle StockArticle
        {
            get { return _stockArticle; }
            set
            {
                _stockArticle = value;
            }
        }

        string _userName;

        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
            }
        }

        string _employeeName;

        public string EmployeeName
        {
            get { return _employeeName; }
            set
            {
                _employeeName = value;
            }
        }

        private DateTime _creationDateTime;

        public DateTime CreationDateTime
        {
            get { return _creationDateTime; }
            set
            {
                _creationDateTime = value;
            }
        }

        string _originDataString;

        public string OriginDataString
        {
            get { return _originDataString; }
            set
            {
                _originDataString = value;
            }
        }

        int? _originDataInt1;

        public int? OriginDataInt1
        {
            get { return _originDataInt1; }
            set
            {
                _originDataInt1 = value;
            }
        }

        int? _originDataInt2;

        public int? OriginDataInt2
        {
            get { return _originDataInt2; }
            set
            {
                _originDataInt2 = value;
            }
        }

        /// <summary>
        /// Price, Weight and PreviousQuantity are nullable, so a value never set reads as null
        /// rather than 0; IsFixedPrice starts false.
        /// </summary>
        double? _price;

        public double? Price
        {
            get { return _price; }
            set
            {
                _price = value;
            }
        }

        /// <summary>
        /// Starts null and no list is created here, so readers must handle null as well as an empty
        /// list once one is assigned.
        /// </summary>
        private List<IStockMovementProject> _projects;

        public List<IStockMovementProject> Projects
        {
            get { return _projects; }
            set
            {
                _projects = value;
            }
        }

        double? _weight;

        public double? Weight
        {
            get { return _weight; }
            set
            {
                _weight = value;
            }
        }

        bool _isFixedPrice;

        public bool IsFixedPrice
        {
            get { return _isFixedPrice; }
            set
            {
                _isFixedPrice = value;
            }
        }

        double? _previousQuantity;

        public double? PreviousQuantity
        {
            get { return _previousQuantity; }
            set
            {
                _previousQuantity = value;
            }
        }

        string _certificateNumber;

        public string CertificateNumber
        {
            get { return _certificateNumber; }
            set
            {
                _certificateNumber = value;
            }
        }

        string _certificateTypeText;

        public string CertificateTypeText
        {
            get { return _certificateTypeText; }
            set
            {
                _certificateTypeText = value;
            }
        }

        string _heatsText;

        public string HeatsText
        {
            get { return _heatsText; }
            set
            {
                _heatsText = value;
            }
        }
        #endregion

        /// <summary>
        /// MemberwiseClone copies every field as it is, so the clone shares Location, Tracking,
        /// PlateOffcut, StockArticle and the Projects list with the original, and adding to the
        /// clone's Projects changes the original's list too. The cast to IStockMovement always
        /// succeeds because this class implements that interface, and the result is returned as
        /// object.
        /// </summary>
        public object Clone()
        {
            return (IStockMovement)this.MemberwiseClone();
        }

        // Other-version member that Jalvavel.Logic's DeliveryService (.CancelDeliveries) reads; no provider or mapper of this version fills it.
        public int? ParentStockMovementId { get; set; }
    }
}
