/*
 * Checks and corrects a batch of trackings before they are written. It first loads the company's
 * valuation settings. A first pass checks each Id against the create and update permissions and
 * gathers the distinct positive tracking, stock article and plate offcut ids. Batched lookups then
 * load the stored trackings, stock articles and offcuts. A second pass requires every existing
 * tracking to be found, applies the batch price rules when batch valuation is on, and overwrites
 * Length, Width and PlateOffcutId with the values from the coherence check.
 */
namespace Jalvavel.Logic.Services.Stock
{
    using System.Collections.Generic;
    using ZalneBex.Enums;
    using ZalneBex.Enums.Base;
    using Jalvavel.Logic.Objects.Exceptions;
    using System.Linq;
    using ZalneBex.Stock;
    using ZalneBex.Nesting;
    using ZalneBex.Enums.Stock;

    internal partial class TrackingService
    {
        #region Private Methods

        /// <summary>
        /// Throws on the first failing item, and items handled before it in the second loop have
        /// already had their dimensions rewritten.
        /// </summary>
        private void PrepareTracking(int companyId, List<Logic.Objects.Stock.ITracking> trackingToPrepareList, bool isCreateAllowed, bool isUpdateAllowed)
        {
            ((Logic.Objects.Base.SolveVanBaseConfiguration)SpConfiguration.Value.GetCompanyConfiguration(companyId)).LoadParameters(new string[] { ComSetting.CsnValuationEnabled, ComSetting.CsnValuationType });
            // These reads follow the LoadParameters call above, which requests exactly these two
            // settings for the company.
            bool valuationEnabled = SpConfiguration.Value.GetCompanyConfiguration(companyId).ValuationEnabled;
            StockValuationType valuationType = SpConfiguration.Value.GetCompanyConfiguration(companyId).ValuationType;

            // Sets drop repeated ids, so each stored record is fetched once even when several
            // items share it.
            HashSet<int> trackingIds = new HashSet<int>();
            HashSet<int> stockArticleIds = new HashSet<int>();
            HashSet<int> plateOffcutIds = new HashSet<int>();

            foreach (var tracking in trackingToPrepareList)
            {
                // Runs for every item before any database lookup, so a disallowed id stops the
                // batch early.
                CheckIdForCreateOrUpdate(tracking.Id, isCreateAllowed, isUpdateAllowed, ErrMsg.GL_ErrMsg_Dorrevik_StockCreaInvSeed_21004);

                if (tracking.Id > 0)
                {
                    trackingIds.Add(tracking.Id);
                }

                if (tracking.StockArticleId > 0)
                {
                    stockArticleIds.Add(tracking.StockArticleId);
                }

                if (tracking.PlateOffcutId > 0)
                {
                    // The positive test also skips a null offcut id before the cast.
                    plateOffcutIds.Add((int)tracking.PlateOffcutId);
                }
            }

            Dictionary<int, ITrackingDto> trackingDic = null;
            // Dictionaries stay null when there is nothing to fetch; trackingDic is read only for
            // items with a positive Id, and those put at least one id in the set.
            if (trackingIds.Any())
            {
                trackingDic = GetTrackingsByIdsAsDictionary(trackingIds);
            }

            Dictionary<int, IStockArticleDto> stockArticleDic = null;
            if (stockArticleIds.Any())
            {
                stockArticleDic = stockManagementService.Value.GetStockArticlesByIdsAsDictionary(stockArticleIds, StockArticleExpandMode.None, ProductExpandMode.None);
            }

            Dictionary<int, IPlateOffcutDto> plateOffcutDic = null;
            if (plateOffcutIds.Any())
            {
                plateOffcutDic = nestingService.Value.GetPlateOffcutsByIdsDictionary(plateOffcutIds);
            }
            
            foreach (var tracking in trackingToPrepareList)
            {

                ITrackingDto trackingInDataBase = null;
                if (tracking.Id > 0)
                {
                    if (trackingDic.ContainsKey(tracking.Id))
                    {
                        trackingDic.TryGetValue(tracking.Id, out trackingInDataBase);
                    }
                    else
                    {
                        // An Id that was sent but not found in storage fails the whole batch with
                        // that Id in the message.
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.stockTrackingIdNotFound, string.Format(ErrMsg.GL_ErrMsg_Dorrevik_StockCreaTyp_21092, tracking.Id));
                    }
                }

                //valuation
                if (valuationEnabled && valuationType == StockValuationType.Batch)
                {
                    //new
                    if (tracking.Id <= 0)
                    {
                        // Under batch valuation, a new tracking needs a positive price; for
                        // example, null, 0 or -2 are all rejected.
                        if (tracking.BatchPrice == null || tracking.BatchPrice <= 0)
                        {
                            throw new LogicException(ZalneBex.Enums.ErrorCode.ValidationError, null, ErrMsg.GL_ErrMsg_Dorrevik_TrackingMis_20969);
                        }
                    }

                    //update
                    if (tracking.Id > 0)
                    {
                        //batch price can't be modified
                        if (tracking.BatchPrice != trackingInDataBase.BatchPrice)
                        {
                            // The stored price cannot change; a stored 12.5 with an incoming 13,
                            // or with an incoming null, throws here.
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.stockTrackingBatchPriceModification, string.Format(ErrMsg.GL_ErrMsg_Dorrevik_StockNotAllowProceedPrice_20747, tracking.Id));
                        }
                    }
                }

                //dimensions
                (double correctedLength, double correctedWidth, int? correctedPlateOffcutId) = CheckStockArticleDimensionsPlateOffcutCoherence(stockArticleDic, null, tracking.StockArticleId, true, tracking.Length, tracking.Width, true, plateOffcutDic, tracking.PlateOffcutId, ErrMsg.GL_ErrMsg_Dorrevik_StockCreaInvSeed_21004);

                // The coherence check is given the possibly null stock article and offcut
                // dictionaries, and its results replace the item's own values, so callers see the
                // corrected dimensions and offcut after the call.
                tracking.Length = correctedLength;
                tracking.Width = correctedWidth;
                tracking.PlateOffcutId = correctedPlateOffcutId;
            }
        }

        #endregion Private Methods
    }
}
