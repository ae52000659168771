/*
 * Runs automatic stock output for a batch of feedback bar stock records, and also offers
 * average-price (PMP) lookups and bulk creation of stock movements. For each record, the
 * auto-output method tries an ordered chain of case functions until one returns stock info, then
 * calls Destock inside its own new transaction. Any failure is written to the record as an anomaly
 * message, and the record's status is saved in a separate transaction. Company parameters are
 * reread only when the company id changes between consecutive records. CreateStockMovementsPOCO
 * resolves new stock articles, prepares and inserts the movements, checks quantities and can
 * revalue with PMP, all under one transaction scope.
 */
using Jalvavel.Logic.Mappers.Feedback;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Feedback;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Feedback;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using ZalneBex.Enums.Feedback;
using ZalneBex.Feedback;
using ZalneBex.Stock;
using ValvoNia.Base;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class StockMovementService : ServiceBase, IStockMovementService
    {
        #region Services

        #region Auto stock output

        /// <summary>
        /// Builds one result per input record, in input order, and saves each record's status as
        /// soon as that record is done. A null list throws at the foreach. An empty list returns
        /// the response as constructed, without the end log.
        /// </summary>
        public IAutoStockOutputResponseDto RunAutoStockOutputForFeedbackBarStocklist(List<IFeedbackBarStockDto> feedbackBarStockList)
        {
            AutoStockOutputResponseDto autoStockOutputResponseDto = new AutoStockOutputResponseDto();
            
            #region Traitement des bar stock

            // The -1 start value makes the first record trigger ReadParameters unless its
            // CompanyId is itself -1.
            int lastCompanyId = -1;

            // Order matters: the steps run in this sequence and the first one that returns
            // non-null stock info is used, so later cases are never tried for that record.
            List<Func<IFeedbackBarStock, IStockInfoBase>> autoStockOutputMethodList = new List<Func<IFeedbackBarStock, IStockInfoBase>>()
            {
                AutoStockOutputCase01, AutoStockOutputCase02, AutoStockOutputCase03,
                AutoStockOutputCase04, AutoStockOutputCase05, AutoStockOutputCase06,
                AutoStockOutputCase07, AutoStockOutputCase08, AutoStockOutputCase09,
                AutoStockOutputCase10
            };

            // Both lists are matched by name against the winning step's name from GetMethodName,
            // and they set the returnPossible and withoutBreakStockForProject flags passed to
            // Destock.
            List<string> autoStockOutputReturnBookingList = new List<string>() { "AutoStockOutputCase16", "AutoStockOutputCase17", "AutoStockOutputCase18", "AutoStockOutputCase19" };
            List<string> autoStockOutputWithoutBreakStockProjectList = new List<string>() { "AutoStockOutputCase11", "AutoStockOutputCase16" };

            foreach (IFeedbackBarStockDto feedbackBarStockDto in feedbackBarStockList)
            {
                IFeedbackBarStock feedbackBarStock = FeedbackBarStockMapper.ToPoco.FeedbackBarStockDto(feedbackBarStockDto);
                // Cleared at the start of every record, before any step runs.
                bookingsByCompany = null;

                // A fresh movement list for each record is handed to Destock.
                StockMovementList stockMovementsDestock = new StockMovementList();

                IStockInfoBase stockInfoBase = null;
                string autoStockOutputMethod = null;
                bool returnPossible = false;
                bool withoutBreakStockForProject = false;

                // Records without a tracking number skip every step and open no destock
                // transaction. They still get a process time, a result entry and a status update.
                if (string.IsNullOrWhiteSpace(feedbackBarStock.TrackingNumber))
                {
                    Log.WriteLog(LogEventType.Custom, $"feedbackBarStock ({feedbackBarStock.FfcId},{feedbackBarStock.BarId}, p{feedbackBarStock.ProfileId}, m{feedbackBarStock.MaterialId}, t{feedbackBarStock.TreatmentId}, T{feedbackBarStock.TrackingNumber}) : StockMovement Create Case 17, Unsupported, TrackingNumber is null or empty");
                    feedbackBarStock.Message = "NO TRACKING NUMBER";
                    feedbackBarStock.Status = FeedbackBarStockStatus.Anomaly;
                }
                else
                {
                    // Parameters are reread only on a change of company. For company ids 5, 5, 7,
                    // 5, ReadParameters runs three times, so input grouped by company reads fewer
                    // times.
                    if (lastCompanyId != feedbackBarStock.CompanyId)
                    {
                        ReadParameters(feedbackBarStock.CompanyId);
                        lastCompanyId = feedbackBarStock.CompanyId;
                    }

                    foreach (Func<IFeedbackBarStock, IStockInfoBase> autoStockOutputMethodStep in autoStockOutputMethodList)
                    {
                        // The name is taken before the call, so after the break it names the step
                        // that succeeded. When no step succeeds it names the last step, but it is
                        // then unused.
                        autoStockOutputMethod = GetMethodName(autoStockOutputMethodStep);
                        Log.WriteLog(LogEventType.Custom, $"feedbackBarStock, {autoStockOutputMethod}", "", "");
                        stockInfoBase = autoStockOutputMethodStep(feedbackBarStock);

                        if (stockInfoBase != null)
                        {
                            break;
                        }
                        Log.WriteLog(LogEventType.Custom, $"feedbackBarStock, Next step", "", "");
                    }

                    if (stockInfoBase != null)
                    {
                        Log.WriteLog(LogEventType.Custom, $"feedbackBarStock, {autoStockOutputMethod} is the method to use", "", "");
                        returnPossible = autoStockOutputReturnBookingList.Contains(autoStockOutputMethod);
                        withoutBreakStockForProject = autoStockOutputWithoutBreakStockProjectList.Contains(autoStockOutputMethod);

                        //Update booking in multi transaction
                        TransactionOptions transactionOption = new TransactionOptions
                        {
                            Timeout = TimeSpan.FromMinutes(4),
                        };
                        // RequiresNew makes the destock commit or roll back on its own, apart from
                        // any ambient transaction and from the status update below. The
                        // four-minute timeout applies to this scope only.
                        using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.RequiresNew, transactionOption))
                        {
                            Log.WriteLog(LogEventType.Begin, "feedbackBarStock, destock in progress", "[Begin] Begin destockage", "");
                            Helper.DebugCurrentTransaction(GetType().Name);
                            try
                            {
                                // Complete is called only when Destock returns true. A false
                                // return rolls the scope back without setting an anomaly message
                                // here.
                                if (Destock(stockMovementsDestock, feedbackBarStock, stockInfoBase, autoStockOutputMethod, returnPossible, withoutBreakStockForProject))
                                {
                                    transactionScope.Complete();
                                }
                            }
                            catch (LogicException ex)
                            {
                                // Exceptions are caught inside the scope, so Complete is skipped
                                // and the destock rolls back, but the loop goes on to the next
                                // record. Each message is cut to 512 characters with Left.
                                Log.WriteLog(ex);
                                if (ex.ErrorCode == ErrorCode.NotEnoughPieceInStock)
                                {
                                    // Not enough stock gives a fixed message: the enum name in
                                    // upper case.
                                    feedbackBarStock.Message = ErrorCode.NotEnoughPieceInStock.ToString().ToUpper();
                                    feedbackBarStock.Status = FeedbackBarStockStatus.Anomaly;
                                }
                                else if (ex.ErrorCode == ErrorCode.InvalidParameter)
                                {
                                    feedbackBarStock.Message = ex.DetailedMessage.Left(512);
                                    feedbackBarStock.Status = FeedbackBarStockStatus.Anomaly;
                                }
                                else
                                {
                                    // Any other logic error uses DetailedMessage, or falls back to
                                    // Message when DetailedMessage is blank.
                                    feedbackBarStock.Message = (string.IsNullOrWhiteSpace(ex.DetailedMessage) ? ex.Message : ex.DetailedMessage).Left(512);
                                    feedbackBarStock.Status = FeedbackBarStockStatus.Anomaly;
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(ex);
                                string feedbackBarStockMessage = ex.Message;
                                // For errors that are not logic errors, a non-blank MessageDetail
                                // on a BaseException takes the place of the plain exception
                                // message.
                                if (ex is BaseException baseException && !string.IsNullOrWhiteSpace(baseException.MessageDetail))
                                {
                                    feedbackBarStockMessage = baseException.MessageDetail;
                                }
                                feedbackBarStock.Message = feedbackBarStockMessage.Left(512);
                                feedbackBarStock.Status = FeedbackBarStockStatus.Anomaly;
                            }
                            finally
                            {
                                transactionScope?.Dispose();
                            }
                            Log.WriteLog(LogEventType.Begin, "feedbackBarStock, destock in progress", "[End] End destockage", "");
                        }
                    }
                    else
                    {
                        feedbackBarStock.Message = "NO STOCK FOUND";
                        feedbackBarStock.Status = FeedbackBarStockStatus.Anomaly;
                    }
                }

                // Stamped for every record, whatever its outcome, including anomalies.
                feedbackBarStock.ProcessDateTime = DateTime.Now;

                // On remplit la response
                AutoStockOutputResultDto autoStockOutputResultDto = new AutoStockOutputResultDto();
                autoStockOutputResultDto.CompanyId = feedbackBarStock.CompanyId;
                autoStockOutputResultDto.FfcId = feedbackBarStock.FfcId;
                autoStockOutputResultDto.BarId = feedbackBarStock.BarId;
                autoStockOutputResultDto.Status = feedbackBarStock.Status;
                autoStockOutputResultDto.Message = feedbackBarStock.Message;

                // BookingId is filled only when the winning step returned an IBooking. Otherwise
                // it stays unset.
                if (stockInfoBase != null && stockInfoBase is IBooking)
                {
                    autoStockOutputResultDto.BookingId = ((IBooking)stockInfoBase).Id;
                }

                // The results list is created lazily on the first record, so it can still be null
                // when the input is empty.
                if (autoStockOutputResponseDto.Results == null)
                {
                    autoStockOutputResponseDto.Results = new List<AutoStockOutputResultDto>();
                }
                autoStockOutputResponseDto.Results.Add(autoStockOutputResultDto);

                // On met à jour le statut du feedbackBarStock
                using (TransactionScope transactionScope = new TransactionScope())
                {
                    // The status is saved in a default scope that is separate from the destock
                    // scope, so an anomaly is still stored after its destock rolled back.
                    IFeedbackBarStockDto feedbackBarStockDtoTemp = FeedbackBarStockMapper.ToDto.FeedbackBarStock(feedbackBarStock);
                    feedbackService.Value.UpdateFeedbackBarStocks(new List<IFeedbackBarStockDto>() { feedbackBarStockDtoTemp });
                    transactionScope.Complete();
                }
            }

            // The completion log is written only when at least one record was processed.
            if (autoStockOutputResponseDto.Results != null && autoStockOutputResponseDto.Results.Count > 0)
            {
                Log.WriteLog(LogEventType.Response, "End processing stock output", "[Ok] Process Done", "");
            }
            return autoStockOutputResponseDto;

            #endregion
        }

        #endregion
        /// <summary>
        /// A null input is treated as an empty list, and a null repository result gives an empty
        /// list instead of null.
        /// </summary>
        public List<IStockMovementDto> GetPMP(List<IStockMovementDto> stockMovementDtoList)
        {
            List<IStockMovement> stockMovementList = stockMovementDtoList?.Select(x => StockMovementMapper.ToPoco.StockMovementDto(x)).ToList();

            if (stockMovementList == null)
            {
                stockMovementList = new List<IStockMovement>();
            }

            List<IStockMovement> stockMovementListComputed = GetPMPPOCO(stockMovementList);

            return stockMovementListComputed?.Select(x => StockMovementMapper.ToDto.StockMovement(x)).ToList() ?? new List<IStockMovementDto>();
        }
        /// <summary>
        /// Passes the list straight to the repository, which computes the average prices.
        /// </summary>
        public List<IStockMovement> GetPMPPOCO(List<IStockMovement> stockMovementList)
        {
            return stockMovementRepository.GetPMP(stockMovementList);
        }
        /// <summary>
        /// Maps the repository's project rows for the given movement id to DTOs.
        /// </summary>
        public List<IStockMovementProjectDto> GetStockMovementProjects(int idStockMovement)
        {
            return StockMovementProjectMapper.ToDto.StockMovementProjects(stockMovementRepository.GetStockMovementProjects(idStockMovement));
        }
        /// <summary>
        /// A null list throws from Select. The DTOs returned are mapped from the same POCO list
        /// after creation, so they show any values set on those objects during creation.
        /// </summary>
        public List<IStockMovementDto> CreateStockMovements(List<IStockMovementDto> stockMovementsDto, bool computePMP = true, bool updateStockMovements = true)
        {
            // Convert the list to poco
            List<IStockMovement> stockMovements = stockMovementsDto.Select(x => StockMovementMapper.ToPoco.StockMovementDto(x)).ToList();
            CreateStockMovementsPOCO(stockMovements, computePMP, updateStockMovements);

            return stockMovements.Select(x => StockMovementMapper.ToDto.StockMovement(x)).ToList();
        }
        /// <summary>
        /// A null or empty list does nothing and opens no transaction.
        /// </summary>
        public void CreateStockMovementsPOCO(List<IStockMovement> stockMovements, bool computePMP = true, bool updateStockMovements = true)
        {
            if (stockMovements != null)
            {
                if (stockMovements.Any())
                {
                    // The first movement's company decides the valuation settings for every
                    // movement in the list.
                    int companyId = stockMovements.First().CompanyId;

                    // The valuation type and the enabled flag are read before the transaction
                    // opens, and the two named parameters are loaded for that company in between.
                    StockValuationType stockValuationType = SpConfiguration.Value.GetCompanyConfiguration(companyId).ValuationType;
                    SpConfiguration.Value.GetCompanyConfiguration(companyId).LoadParameters(PARAMETER_102C_CALCULATE_AVERAGE_PRICE_KEY, PARAMETER_114F_CALCUL_OF_PMP_KEY);
                    bool valuationEnabled = SpConfiguration.Value.GetCompanyConfiguration(companyId).ValuationEnabled;

                    using (TransactionScope transactionScope = new TransactionScope())
                    {
                        foreach (IStockMovement stockMovement in stockMovements)
                        {
                            // Only articles with an id of zero or less are resolved. Articles that
                            // already have a positive id are kept as they are.
                            if (stockMovement.StockArticle != null && stockMovement.StockArticle.Id <= 0)
                            {
                                IStockArticle stockArticle = stockManagementService.Value.GetOrCreateStockArticlePOCO(stockMovement.StockArticle).Item1;

                                // The movement is pointed at the stored article only when its
                                // article id differs. Both the navigation object and the foreign
                                // key are updated so they agree.
                                if (stockArticle != null && stockMovement.StockArticleId != stockArticle.Id)
                                {
                                    stockMovement.StockArticle = stockArticle as StockArticle;
                                    stockMovement.StockArticle.Id = stockArticle.Id;
                                    stockMovement.StockArticleId = stockArticle.Id;
                                }
                            }
                        }

                        // Preparation runs after the articles are resolved, so it sees the final
                        // article ids, and before the insert.
                        PrepareStockMovements(stockMovements, computePMP, updateStockMovements);

                        // Movements are inserted only after article resolution and preparation.
                        stockMovementRepository.CreateStockMovements(stockMovements);

                        StockMovementList stockMovementListCreated = new StockMovementList(stockMovements.Select(x => x as StockMovement));
                        // The quantity control runs on the created movements inside the same
                        // scope. If it throws, Complete is never reached and the whole creation
                        // rolls back.
                        stockMovementRepository.PostMovementsQuantitiesControl(stockMovementListCreated);

                        // PMP revaluation happens only when valuation is enabled, the company uses
                        // PMP, and the caller allowed updates. For example, updateStockMovements
                        // false skips it even under PMP.
                        if (valuationEnabled && stockValuationType == StockValuationType.PMP && updateStockMovements)
                        {
                            UpdateStockMovementsPriceWithPMPPOCO(stockMovementListCreated.ToList<IStockMovement>());
                        }

                        // Committing here covers article creation, the insert and any revaluation
                        // together.
                        transactionScope.Complete();
                    }
                }
            }
        }
        #endregion
    }
}
