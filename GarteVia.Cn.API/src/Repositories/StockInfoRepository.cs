using NormeLin;
using Jalvavel.Logic.Objects;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.Processes.Api.Model.Link;
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Link;

namespace GarteVia.Cn.API.Repositories
{
    /// <summary>
    /// Used for operations related to stock info
    /// </summary>
    internal class StockInfoRepository : IDisposable
    {
        private IDbParams dbParams;
        private ConnectionFlavorBase connection;

        /// <summary>
        /// Class constructor - sets db params
        /// </summary>
        /// <param name="dbParams">the actual db parameters</param>
        public StockInfoRepository(IDbParams dbParams)
        {
            this.dbParams = dbParams;
            // The connection object is built once here and handed to every import run; building it
            // does not itself show a database call.
            this.connection = new ParametredConnectionMsSql(this.dbParams.DbServer, this.dbParams.DbDatabase, this.dbParams.DbUser, this.dbParams.DbPassword, -1, -1);
        }

        /// <summary>
        /// Create & run link import manager using given parameters
        /// </summary>
        /// <param name="cpyId">company whose stock is being accessed</param>
        /// <param name="parameters">link manager parameters</param>
        /// <returns></returns>
        private LinkImportManager RunLinkImportManager(int cpyId, StockInfoImportParameters parameters)
        {
            // The factory may return null when the company has no stock link; callers then treat
            // the result as missing rather than failing.
            LinkImportManager stockLinkManager = Link_Factory.GetStockLinkManager(cpyId);
            if (stockLinkManager != null)
            {
                Log.WriteLog(LogEventType.Information, "stock" + stockLinkManager.GetLinkData().DllName, this.GetType().Name);
                // The import writes its results back into the parameters object, so callers read
                // the output from the parameters they passed in, not from the manager.
                stockLinkManager.RunImport(parameters);
            }
            return stockLinkManager;
        }

        /// <summary>
        /// Retrieves the stock info of the barcode list
        /// </summary>
        /// <param name="cpyId">cpy id</param>
        /// <param name="barProcessList">the pergola process list</param>
        /// <returns>the stock info list</returns>
        public PcsStockInfoList GetStockInfoList(int cpyId, INestingFeedbackInfo[] barProcessList)
        {
            PcsStockInfoList pcsStockInfoList = null;
            // Null or empty job lists skip the import entirely and yield null, the same as when no
            // link manager exists.
            if (barProcessList != null && barProcessList.Length > 0)
            {
                StockInfoImportParameters stockLinkParams = new StockInfoImportParameters(barProcessList)
                {
                    Connection = this.connection,
                    CpyId = cpyId,
                    ForceTrackIdInput = false,
                    MetroContext = null,
                };

                // Only a non-null manager proves the import ran; without that check a list left on
                // the parameters would be returned for a company with no link.
                var linkManager = this.RunLinkImportManager(cpyId, stockLinkParams);

                if (linkManager != null)
                {
                    pcsStockInfoList = stockLinkParams.PcsStockInfoList;
                }
            }
            return pcsStockInfoList;
        }

        /// <summary>
        /// Validation of the tracking id
        /// </summary>
        /// <param name="cpyId">company id</param>
        /// <param name="trackingId">the tracking id to be checked</param>
        /// <param name="barProcessList">the pergola process list</param>
        /// <returns></returns>
        public TrackingIdValidationResult ValidateTrackingId(int cpyId, string trackingId, INestingFeedbackInfo[] barProcessList)
        {
            var validationError = ZalneBex.Enums.Stock.ValidationError.None;
            StockInfo relativeStockInfo = null;

            // A blank or whitespace tracking code returns ValidationError.None with no stock item,
            // so None alone does not mean a match was found.
            if (!string.IsNullOrWhiteSpace(trackingId))
            {
                StockInfoImportParameters stockLinkParams = new StockInfoImportParameters(barProcessList)
                {
                    Connection = this.connection,
                    CpyId = cpyId,
                    MetroContext = null,
                    TrackId = trackingId,
                };

                var linkManager = this.RunLinkImportManager(cpyId, stockLinkParams);

                //Check results
                if (linkManager != null)
                {
                    validationError = stockLinkParams.CheckResult;
                    if (stockLinkParams.PcsStockInfoList != null)
                    {
                        // Only the first stock item of the import result is returned, even when
                        // several match.
                        relativeStockInfo = stockLinkParams.PcsStockInfoList.GetFirstStockInfo();
                    }
                }
                else
                {
                    // No link manager for the company is reported as NoStockInterface rather than
                    // as a pass.
                    validationError = ZalneBex.Enums.Stock.ValidationError.NoStockInterface;
                }
            }
            return new TrackingIdValidationResult()
            {
                TrackingId = trackingId,
                ValidationError = validationError,
                RelativeStockInfo = relativeStockInfo,
            };
        }


        #region dispose related

        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                //Dispose not managed stuff & then set
                this.connection = null;
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion dispose related
    }
}
