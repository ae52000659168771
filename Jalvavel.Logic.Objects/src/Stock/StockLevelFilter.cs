/*
 * Holds the criteria for a stock level query as settable properties that a caller fills in before
 * passing the object on as IStockLevelFilter. Every setter stores its value unchanged, so no
 * combination of criteria is rejected here. Integer ids start at -1 rather than 0, the tracking
 * number starts as an empty string, StorageDetail starts true and every other flag false, while
 * the date, tolerance, offcut id and article id set start null.
 */
using Jalvavel.Logic.Objects.Nesting;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// The debugger evaluates these property expressions when it shows an instance, so a renamed
    /// property must be renamed here too or the display shows an error; fields not listed appear
    /// only in the property view.
    /// </summary>
    [DebuggerDisplay("CompanyId={this.CompanyId}, DateTime={this.DateTime}, ContractId={this.ContractId}, ProjectId={this.ProjectId}, Length={this.Length}, Width={this.Width}, Tolerance={this.Tolerance}, PlateOffcutId={this.PlateOffcutId}")]
    public class StockLevelFilter : IStockLevelFilter
    {
        #region Properties

        /// <summary>
        /// Starts at -1, like the other integer ids in this class, so an untouched filter carries
        /// -1 for each of them, not 0.
        /// </summary>
        private int _companyId = -1;

        public int CompanyId
        {
            get { return _companyId; }
            set
            {
                _companyId = value;
            }
        }

        private int _profileId = -1;

        public int ProfileId
        {
            get { return _profileId; }
            set
            {
                _profileId = value;
            }
        }

        private int _materialId = -1;

        public int MaterialId
        {
            get { return _materialId; }
            set
            {
                _materialId = value;
            }
        }

        private int _treatmentId = -1;

        public int TreatmentId
        {
            get { return _treatmentId; }
            set
            {
                _treatmentId = value;
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, though the setter accepts null.
        /// </summary>
        private string _trackingNumber = string.Empty;

        public string TrackingNumber
        {
            get { return _trackingNumber; }
            set
            {
                _trackingNumber = value;
            }
        }

        private int _storageId = -1;

        public int StorageId
        {
            get { return _storageId; }
            set
            {
                _storageId = value;
            }
        }

        private int _locationId = -1;

        public int LocationId
        {
            get { return _locationId; }
            set
            {
                _locationId = value;
            }
        }

        /// <summary>
        /// The only flag that starts true; it stays on unless a caller turns it off.
        /// </summary>
        private bool _storageDetail = true;

        public bool StorageDetail
        {
            get { return _storageDetail; }
            set
            {
                _storageDetail = value;
            }
        }

        private bool _trackingDetail;

        public bool TrackingDetail
        {
            get { return _trackingDetail; }
            set
            {
                _trackingDetail = value;
            }
        }

        /// <summary>
        /// Null until set, unlike the integer ids, which use -1 for their starting value.
        /// </summary>
        private DateTime? _dateTime;

        public DateTime? DateTime
        {
            get { return _dateTime; }
            set
            {
                _dateTime = value;
            }
        }

        private bool _unbooked;

        public bool Unbooked
        {
            get { return _unbooked; }
            set
            {
                _unbooked = value;
            }
        }

        private bool _projectManagerDetail;

        public bool ProjectManagerDetail
        {
            get { return _projectManagerDetail; }
            set
            {
                _projectManagerDetail = value;
            }
        }

        private bool _destockPurpose;

        public bool DestockPurpose
        {
            get { return _destockPurpose; }
            set
            {
                _destockPurpose = value;
            }
        }

        private int _contractId = -1;

        public int ContractId
        {
            get { return _contractId; }
            set
            {
                _contractId = value;
            }
        }


        private int _projectId = -1;

        public int ProjectId
        {
            get { return _projectId; }
            set
            {
                _projectId = value;
            }
        }

        /// <summary>
        /// Length and Width are plain doubles starting at 0, while Tolerance beside them is
        /// nullable, so a tolerance never set reads as null rather than 0.
        /// </summary>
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

        double? _tolerance;

        public double? Tolerance
        {
            get { return _tolerance; }
            set
            {
                _tolerance = value;
            }
        }
        /// <summary>
        /// Nullable, unlike the other ids here, so an unset offcut id is null rather than -1.
        /// </summary>
        int? _plateOffcutId;

        public int? PlateOffcutId
        {
            get { return _plateOffcutId; }
            set
            {
                _plateOffcutId = value;
            }
        }

        /// <summary>
        /// Starts null, not as an empty set, so code reading the filter must check for null before
        /// enumerating; the setter keeps the caller's set by reference, so later changes to that
        /// set show through the filter.
        /// </summary>
        private HashSet<int> _stockArticleIds;

        public HashSet<int> StockArticleIds
        {
            get { return _stockArticleIds; }
            set
            {
                _stockArticleIds = value;
            }
        }

        /// <summary>
        /// Both equivalence flags start false and are only stored here.
        /// </summary>
        private bool _profileEquivalence;

        public bool ProfileEquivalence
        {
            get { return _profileEquivalence; }
            set
            {
                _profileEquivalence = value;
            }
        }

        private bool _materialEquivalence;

        public bool MaterialEquivalence
        {
            get { return _materialEquivalence; }
            set
            {
                _materialEquivalence = value;
            }
        }
        #endregion
    }
}
