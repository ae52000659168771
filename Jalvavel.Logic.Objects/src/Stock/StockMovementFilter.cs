/*
 * Holds optional criteria for a stock movement query: company, date range, tracking name, storage
 * and location, plus flags choosing which kinds of movement to include and whether to add origin
 * details. Unlike the stock level filter, unset ids and dates here are null rather than -1, and
 * every flag starts false. Setters store values unchecked, so an end date earlier than the start
 * date is not rejected here.
 */
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Only CompanyId appears in the debugger summary; the dates and flags are visible only in the
    /// property view.
    /// </summary>
    [DebuggerDisplay("CompanyId={this.CompanyId}")]
    public class StockMovementFilter
        : IStockMovementFilter
    {
        #region Properties

        private int? _companyId;

        public int? CompanyId
        {
            get { return _companyId; }
            set
            {
                _companyId = value;
            }
        }

        private DateTime? _startDate;

        public DateTime? StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
            }
        }

        private DateTime? _endDate;

        public DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
            }
        }

        /// <summary>
        /// TrackingName starts null, not as an empty string.
        /// </summary>
        private string _trackingName;

        public string TrackingName
        {
            get { return _trackingName; }
            set
            {
                _trackingName = value;
            }
        }

        private int? _storageId;

        public int? StorageId
        {
            get { return _storageId; }
            set
            {
                _storageId = value;
            }
        }

        private int? _locationId;

        public int? LocationId
        {
            get { return _locationId; }
            set
            {
                _locationId = value;
            }
        }

        /// <summary>
        /// The input, output and inventory flags all start false, so a filter built without setting
        /// any of them has none switched on.
        /// </summary>
        private bool _withInputMovements;

        public bool WithInputMovements
        {
            get { return _withInputMovements; }
            set
            {
                _withInputMovements = value;
            }
        }

        private bool _withOutputMovements;

        public bool WithOutputMovements
        {
            get { return _withOutputMovements; }
            set
            {
                _withOutputMovements = value;
            }
        }

        private bool _withInventoryMovements;

        public bool WithInventoryMovements
        {
            get { return _withInventoryMovements; }
            set
            {
                _withInventoryMovements = value;
            }
        }

        private bool _withOriginDetails;

        public bool WithOriginDetails
        {
            get { return _withOriginDetails; }
            set
            {
                _withOriginDetails = value;
            }
        }

        #endregion
    }
}
