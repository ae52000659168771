/*
 * Fetches stock information for a set of nesting feedback items and checks a tracking id through a
 * stock link component chosen per company. The constructor builds one SQL Server connection object
 * from the database parameters. Each public method fills a StockInfoImportParameters with that
 * connection and the company id and hands it to RunLinkImportManager. It then reads the results
 * back from the same parameters object. Dispose only clears the connection reference.
 */
namespace GarteVia.API.Repositories
{
    using System;
    using System.Collections.Generic;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using NormeLin;
    using NormeLin.Base.Link;
    using Jalvavel.Logic.Objects;
    using ZalneBex.Enums.Stock;
    using Jalvavel.Processes.Api.Link;
    using Jalvavel.Processes.Api.Model;
    using Jalvavel.Processes.Api.Model.Interfaces;
    using Jalvavel.Processes.Api.Model.Link;

    /// <summary>
    /// Repository for managing stock information operations
    /// </summary>
    internal class StockInfoRepository : IDisposable
    {
        private readonly IDbParams dbParams;

        /// <summary>
        /// Created once in the constructor and put into every import this repository runs, so all
        /// calls share it until Dispose clears it.
        /// </summary>
        private ConnectionFlavorBase connection;

        /// <summary>
        /// Initializes a new instance of the <see cref="StockInfoRepository"/> class.
        /// </summary>
        /// <param name="dbParams">The database parameters</param>
        public StockInfoRepository(IDbParams dbParams)
        {
            this.dbParams = dbParams;
            this.connection = new ParametredConnectionMsSql(this.dbParams.DbServer, this.dbParams.DbDatabase, this.dbParams.DbUser, this.dbParams.DbPassword, -1, -1);
        }

        private LinkImportManager RunLinkImportManager(int cpyId, StockInfoImportParameters parameters)
        {
            // When no stock link manager exists for the company, nothing is logged or imported and
            // null is returned, which callers read as having no stock interface.
            var result = Link_Factory.GetStockLinkManager(cpyId, null);

            if (result != null)
            {
                Log.WriteLog(LogEventType.Information, "Import Information from Stock Link Dll: " + result.GetLinkData().DllName, this.GetType().Name, string.Empty);
                // The import returns nothing here; it writes its output into the parameters
                // object, so callers read results from the object they passed in.
                result.RunImport(parameters, null, null, null);
            }

            return result;
        }

        /// <summary>
        /// The Get Stock Info List.
        /// </summary>
        /// <param name="cpyId">Company Id</param>
        /// <param name="barProcessList">BarProcess sequence</param>
        /// <returns>Stock Information</returns>
        public PcsStockInfoList GetStockInfoList(int cpyId, INestingFeedbackInfo[] barProcessList)
        {
            PcsStockInfoList result = null;

            // A null or empty list returns null without looking up the link; a company with no
            // link manager also gives null.
            if (barProcessList != null && barProcessList.Length > 0)
            {
                StockInfoImportParameters parameters = new StockInfoImportParameters(barProcessList)
                {
                    Connection = this.connection,
                    CpyId = cpyId,
                    ForceTrackIdInput = false,
                    MetroContext = null,
                };

                if (this.RunLinkImportManager(cpyId, parameters) != null)
                {
                    // This is whatever the import left in the list, so it can still be null after
                    // a successful run.
                    result = parameters.PcsStockInfoList;
                }
            }

            return result;
        }

        /// <summary>
        /// Validates a tracking id
        /// </summary>
        /// <param name="cpyId">Company ID</param>
        /// <param name="trackingId">Tracking ID</param>
        /// <param name="barProcessList">Nesting BarProcess sequence</param>
        /// <returns>Tracking Id Validation Result object</returns>
        public TrackingIdValidationResult ValidateTrackingId(int cpyId, string trackingId, INestingFeedbackInfo[] barProcessList)
        {
            // These defaults are returned unchanged for a blank or whitespace tracking id, so such
            // an id yields None with no stock info.
            ValidationError validationError = ValidationError.None;
            StockInfo relativeStockInfo = null;

            if (!string.IsNullOrWhiteSpace(trackingId))
            {
                // The list is passed as given, without the null or empty check that
                // GetStockInfoList applies.
                StockInfoImportParameters parameters = new StockInfoImportParameters(barProcessList)
                {
                    Connection = this.connection,
                    CpyId = cpyId,
                    MetroContext = null,
                    TrackId = trackingId,
                };

                if (this.RunLinkImportManager(cpyId, parameters) != null)
                {
                    // The import sets CheckResult while running against the given TrackId.
                    validationError = parameters.CheckResult;

                    if (parameters.PcsStockInfoList != null)
                    {
                        // Only the first stock info in the list is kept.
                        relativeStockInfo = parameters.PcsStockInfoList.GetFirstStockInfo();
                    }
                }
                else
                {
                    // A company without a stock link manager is reported through the result rather
                    // than by throwing.
                    validationError = ValidationError.NoStockInterface;
                }
            }

            // The result always echoes the input tracking id, even when it was blank and no lookup
            // ran.
            return new TrackingIdValidationResult()
            {
                TrackingId = trackingId,
                ValidationError = validationError,
                RelativeStockInfo = relativeStockInfo,
            };
        }

        #region IDisposable Support

        /// <summary>
        /// Guards Dispose so a second call does nothing.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// Virtual Dispose method
        /// </summary>
        /// <param name="disposing">Dispose />Bool</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                // Nothing is called on the connection to close it; the reference is simply
                // dropped.
                this.connection = null;

                this.disposedValue = true;
            }
        }

        /// <summary>
        /// Standard Dispose method
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            this.Dispose(true);
            // Tells the runtime not to run a finalizer for this instance after an explicit
            // Dispose.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
