/*
 * Records a stock input movement inside a transaction scope. When the input has no saved tracking,
 * it first creates a pending tracking, then saves the heats, creates the movement and can export
 * it. If the input is a direct output with a project, a mirror output movement is created and
 * linked to that project. Otherwise, a project or contract on the input leads to a booking. When
 * the tracking carried a certificate with a number, heat ids are copied back and a certificate is
 * created for the tracking. The scope is completed only after every step succeeds and is disposed
 * in every case.
 */
using ValvoNia;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Analysis;
using Jalvavel.Logic.Services.Analysis;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Analysis;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace Jalvavel.Logic.Services.Stock
{
    /// <inheritdoc cref="IStockMovementService"/>
    internal partial class StockMovementService : ServiceBase, IStockMovementService
    {
        #region Save, Create & Remove

        /// <summary>
        /// Save Stock Input Stock Movement
        /// </summary>
        public List<IStockMovementDto> SaveStockInput(IStockMovementDto stockInput, byte[] transactionToken = null)
        {
            // Only the created input movement goes into this list; the mirror output movement is
            // never returned.
            List<IStockMovementDto> entities = new List<IStockMovementDto>();
            // The same token is passed on to CreateCertificate; if any step throws, Complete is
            // skipped and the finally block disposes the scope without completing it.
            var ts = GetTransactionScope(transactionToken);
            try
            {
                IStockArticleDto targetStockArticle = null;

                //Stores the initial state of the heats 
                ITrackingDto originalTracking = stockInput.Tracking?.Clone() as ITrackingDto ?? new TrackingDto();
               
                // A tracking counts as existing only with a positive id; a missing tracking or an
                // id of zero or below gives null and leads to a new tracking.
                var trackingId = stockInput.Tracking?.Id > 0 ? stockInput.Tracking?.Id : null;

                // Captured before stockInput.Tracking may be replaced by the created tracking, so
                // the certificate is still available for the last step.
                var certificate = stockInput.Tracking?.Certificate;
                if (trackingId == null)
                {
                    ((SolveVanBaseConfiguration)SpConfiguration.Value.GetCompanyConfiguration(stockInput.CompanyId)).LoadParameters(new string[] { "UnknownParameter1", "UnknownParameter2" });
                    var isValuationEnabled = SpConfiguration.Value.GetCompanyConfiguration(stockInput.CompanyId).ValuationEnabled;
                    var valuationType = SpConfiguration.Value.GetCompanyConfiguration(stockInput.CompanyId).ValuationType;

                    var newTracking = new TrackingDto();
                    // The number comes from the tracking service for the company and movement date
                    // and is stored as a string.
                    newTracking.Number = trackingService.Value.GetNewTrackingNumber(stockInput.CompanyId, stockInput.MvtDateTime).ToString();
                    newTracking.CompanyId = stockInput.CompanyId;
                    // A null article gives a null comparison, which is false, so only an attached
                    // article with an id of zero or below is resolved through
                    // GetOrCreateStockArticle.
                    if (stockInput.StockArticle?.Id <= 0)
                    {
                        targetStockArticle = stockManagementService.Value.GetOrCreateStockArticle(stockInput.StockArticle, false);
                        // The input is repointed only when a different id comes back;
                        // targetStockArticle is kept so it can be restored on the created
                        // movements later.
                        if (targetStockArticle != null && stockInput.StockArticleId != targetStockArticle.Id)
                        {
                            stockInput.StockArticle = targetStockArticle as StockArticleDto;
                            stockInput.StockArticleId = targetStockArticle.Id;
                        }
                    }
                    newTracking.StockArticleId = stockInput.StockArticleId;
                    // The int cast truncates fractional quantities, so 2.7 becomes 2.
                    newTracking.Quantity = (int)stockInput.Quantity;
                    // Missing or non-positive dimensions are stored as 0.
                    newTracking.Length = stockInput.Length > 0 ? stockInput.Length : 0;
                    newTracking.Width = stockInput.Width > 0 ? stockInput.Width : 0;
                    // The batch price is copied only when valuation is enabled and the company
                    // uses StockValuationType.SemiWap.
                    if (isValuationEnabled && valuationType == StockValuationType.SemiWap)
                    {
                        newTracking.BatchPrice = stockInput.Price;
                    }

                    // A null or zero weight is computed as quantity times unitary weight, for
                    // example 4 × 12.5 = 50; if no unitary weight is found, the weight becomes 0.
                    if (stockInput.Weight.GetValueOrDefault() == 0)
                    {
                        var stockMovementLogic = Mappers.Stock.StockMovementMapper.ToPoco.StockMovementDto(stockInput);
                        var stockmovemnetWeight = Mappers.Stock.StockArticleWeightMapper.ToDto.StockMovementList(new List<IStockMovement> { stockMovementLogic });

                        // The result is read back from stockmovemnetWeight, so this call is relied
                        // on to fill that list.
                        stockManagementService.Value.GetStockArticlesUnitaryWeight(stockmovemnetWeight);

                        var unitaryWeight = Mappers.Stock.StockArticleWeightMapper.ToDto.GetStockArticleWeightDto(stockmovemnetWeight, stockMovementLogic);

                        stockInput.Weight = stockInput.Quantity * (unitaryWeight?.UnitaryWeight ?? 0);
                    }
                    newTracking.Weight = stockInput.Weight;
                    newTracking.RollingNumber = stockInput.Tracking?.RollingNumber;
                    newTracking.Status = TrackingStatus.Pending;

                    // The first created tracking replaces the input's tracking; an empty result or
                    // a type other than TrackingDto leaves null here, which the next block then
                    // dereferences.
                    stockInput.Tracking = trackingService.Value.CreateTrackings(
                        newTracking.CompanyId,
                        new List<ITrackingDto> { newTracking })?.FirstOrDefault() as TrackingDto;
                }

                //For new heats, we must setup the parent tracking id
                if (originalTracking.Id <= 0)
                {
                    // Reached when no saved tracking was supplied, so stockInput.Tracking now
                    // holds the newly created one and its id is pushed onto the caller's heats.
                    originalTracking.Id = stockInput.Tracking.Id;
                    if (originalTracking.Heats?.Any() == true)
                    {
                        foreach (var heat in originalTracking.Heats)
                        {
                            heat.TrackingId = originalTracking.Id;
                        }
                    }
                }
                // Heats are saved from the snapshot taken before any changes; the returned
                // tracking supplies saved heat ids for the certificate step.
                var result = trackingService.Value.SaveTrackingHeats(new List<ITrackingDto> { originalTracking });
                var tracking = result?.FirstOrDefault();

                var sm = CreateStockMovement(stockInput, true, true);

                if (sm != null)
                {
                    // The resolved article is put back on the created movement.
                    if (targetStockArticle != null)
                    {
                        sm.StockArticle = targetStockArticle as StockArticleDto;
                    }

                    // Export happens only when IsPniIntegrationEnabled reports true for the
                    // company.
                    if (IsPniIntegrationEnabled(stockInput.CompanyId))
                    {
                        exportDataService.Value.ExportStockInputMovement(GetExportParamDto(stockInput.CompanyId), sm);
                    }
                    entities.Add(sm);
                }

                // This branch needs both a project and a created input movement; when the input
                // movement is null, neither an output nor a booking is made.
                if (stockInput.IsDirectOutput && stockInput.Project != null)
                {
                    if (sm != null)
                    {
                        // The output is a clone saved as new (id 0), pointing back to the input
                        // through OriginId, with no price, type Output and origin ProjectReturn.
                        var input = stockInput.Clone() as IStockMovementDto;

                        input.OriginId = sm.Id;
                        input.Id = 0; // #0 - means new

                        input.Price = null;

                        input.MvtType = StockMovementType.Output;
                        input.MvtOrigin = StockMovementOrigin.ProjectReturn;

                        var stockOutput = CreateStockMovement(input, true, true);

                        // The full output weight is allocated to the input's project with no
                        // scrap; if output creation returned null, the ids and weights fall back
                        // to 0.
                        var stockMovementProjectCreate = new StockMovementProjectsCreation
                        {
                            OutputStockMovementId = stockOutput?.Id ?? 0,
                            ScrapWeight = 0,
                        };
                        stockMovementProjectCreate.Projects = new List<IStockMovementProjectCreation>()
                        {
                            new StockMovementProjectCreation() { Weight = stockOutput?.Weight ?? 0, ProjectId = stockInput.Project.Id }
                        };

                        if (stockOutput != null)
                        {
                            if (IsPniIntegrationEnabled(stockOutput.CompanyId))
                            {
                                if (targetStockArticle != null && stockOutput.StockArticle == null)
                                {
                                    stockOutput.StockArticle = targetStockArticle as StockArticleDto;
                                }

                                // Project DTOs with Link allocation and order 1 are built only for
                                // the export and discarded right after it; the project link itself
                                // is created by CreateStockMovementProjectsPOCO below.
                                if (stockOutput.Projects == null)
                                {
                                    stockOutput.Projects = new List<StockMovementProjectDto>();
                                    foreach (var project in stockMovementProjectCreate.Projects)
                                    {
                                        var spmDto = new StockMovementProjectDto
                                        {
                                            ProjectId = project.ProjectId,
                                            StockMovementId = stockMovementProjectCreate.OutputStockMovementId,
                                            AllocationType = StockMovementProjectAllocationType.Link,
                                            Order = 1,
                                            Weight = project.Weight,
                                        };

                                        stockOutput.Projects.Add(spmDto);
                                    }
                                }

                                exportDataService.Value.ExportStockOutputMovement(GetExportParamDto(stockInput.CompanyId), stockOutput);

                                if (stockOutput.Projects != null)
                                {
                                    stockOutput.Projects?.Clear();
                                }
                                stockOutput.Projects = null;
                            }
                        }

                        if (stockOutput != null)
                        {
                            CreateStockMovementProjectsPOCO(new List<IStockMovementProjectsCreation> { stockMovementProjectCreate });
                        }
                    }
                }
                else if (stockInput.Project != null || stockInput.Contract != null)
                {
                    var bookingDto = Mappers.Stock.BookingMapper.ToBookingSaveDto(stockInput);
                    //Book
                    bookingDto.Status = BookingStatus.Created;
                    bookingDto.Origin = BookingOrigins.ManualStockOutput;
                    bookingService.Value.CreateBookings(new List<IBookingSaveDto> { bookingDto });
                }

                if (certificate != null)
                {
                    // The certificate is created only when the captured certificate has a number
                    // that is not blank.
                    if (!string.IsNullOrWhiteSpace(certificate.Number))
                    {
                        if (tracking != null)
                        {
                            if (tracking.Heats?.Any() == true)
                            {
                                // Input heats with an id of zero or below take the saved id of the
                                // heat with the same ProductionBatchId; heats that already have an
                                // id are left unchanged.
                                foreach (var item in tracking.Heats)
                                {
                                    var t = stockInput.Tracking.Heats?.FirstOrDefault(a => a.ProductionBatchId == item.ProductionBatchId);
                                    if (t != null && t.Id <= 0)
                                    {
                                        t.Id = item.Id;
                                    }
                                }
                            }
                        }

                        var certificateSave = new CertificateDto();
                        // The captured certificate is reattached, since the tracking may have been
                        // replaced earlier.
                        stockInput.Tracking.Certificate = certificate;
                        certificateSave.Trackings.Add(stockInput.Tracking as TrackingDto);

                        var newCertificate = trackingService.Value.CreateCertificate(certificateSave, transactionToken);
                        // The movement returned in the list takes the first tracking of the
                        // created certificate.
                        sm.Tracking = newCertificate.Trackings.FirstOrDefault();
                    }
                }

                // Reached only when every step above has succeeded.
                ts.Complete();
            }
            finally
            {
                ts?.Dispose();
            }


            return entities;
        }

        #endregion
    }
}
