/*
 * Reads and writes stock movements through factory classes over the inherited Connection, and maps
 * rows to domain objects with mapper extension methods. The readers gather the stock article and
 * tracking ids of the fetched movements into sets and load each related table in a single query
 * before mapping. Most writers stage rows in a table and call the factory's Save.
 * CreateStockOutput instead stages every table in an SP_Database under a DbTransactionManager,
 * with dependencies that link the generated keys. It then saves, runs an optional post-check and
 * second save, updates PMP prices and commits, so any failure leaves nothing written.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Booking;
using NormeLin.Base.Providers.Mappers.Stock;
using NormeLin.Base.StockMovement;
using NormeLin.Base.StockMovementProject;
using NormeLin.Base.Tracking;
using NormeLin.Base.TrackingOrigin;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Objects.Stock.Args;
using Jalvavel.Logic.Objects.Providers.Stock;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using NormeLin.Base.StockArticle;

namespace NormeLin.Base.Providers.Stock
{
    /// <summary>
    /// Implementation of IStockMovementProvider for provider in the base data layer
    /// </summary>
    internal class StockMovementProvider : ProviderBase, IStockMovementProvider
    {
        /// <summary>
        /// Every method uses the Connection inherited from ProviderBase, which this constructor
        /// sets up from dbParams.
        /// </summary>
        public StockMovementProvider(IDbParams dbParams) : base(dbParams)
        {
        }

        /// <summary>
        /// Gets the stock movements matching a filter
        /// </summary>
        /// <param name="stockMovementFilter">Filter to apply</param>
        /// <param name="staIds">Set of StockArticle Id</param>
        /// <returns></returns>
        public StockMovementList GetStockMovements(IStockMovementFilter stockMovementFilter,HashSet<int> staIds)
        {
            // Both related tables are passed as null, so these movements are mapped without their
            // stock article or tracking data.
            return StockMovement_Factory.GetStockMovements(stockMovementFilter,staIds,Connection).StockMovementTableToStockMovementsList(null, null);
        }
        /// <summary>
        /// Gets stock movement for processor 
        /// </summary>
        /// <param name="bradavanId">List of StockMovement Id</param>
        /// <returns></returns>
        public StockMovementList GetStockMovements(HashSet<int> bradavanId)
        {
            // Unlike the filter overload, this one loads the related stock articles and trackings
            // so the mapper can attach them.
            var stockMvts = StockMovement_Factory.GetStockMovementsByMovId(bradavanId, Connection);
            StockArticle_Table allStockArticleTable = null;
            Tracking_Table allTrackingTable = null;
            if (stockMvts != null && stockMvts.Count > 0)
            {
                // ToInt32(0) turns a missing STA_ID into 0, which the filter drops, and the set
                // removes repeats; STA_ID values 5, 5, null and 7 give {5, 7} and one query.
                var staIds = new HashSet<int>(stockMvts.Where(mvt => mvt.STA_ID.ToInt32(0) > 0).Select(mvt => mvt.STA_ID.ToInt32(0)));
                if (staIds.Count > 0)
                {
                    // One batched query for all referenced articles avoids a lookup per movement.
                    allStockArticleTable = StockArticle_Factory.GetByIds(staIds, Connection);
                }
                
                // Tracking ids are collected the same way; a movement without TRK_ID adds nothing.
                var trkIds = new HashSet<int>(stockMvts.Where(mvt => mvt.TRK_ID.ToInt32(0) > 0).Select(mvt => mvt.TRK_ID.ToInt32(0)));
                if (trkIds.Count > 0)
                {
                    allTrackingTable = Tracking_Factory.GetByIds(trkIds, Connection);
                }
            }
            // A related table stays null when no movement references it, and the mapper then gets
            // null for it.
            return stockMvts.StockMovementTableToStockMovementsList(allStockArticleTable,allTrackingTable);
        }

        /// <summary>
        /// Gets stockmovements projects from project
        /// </summary>
        /// <param name="prjId"></param>
        /// <returns></returns>
        public List<IStockMovementProject> GetStockMovementsFromProject(int prjId)
        {
            var result = new List<IStockMovementProject>();
            // A project id of zero or less skips the query and returns an empty list rather than
            // null.
            if (prjId > 0)
            {
                var stockMvts = StockMovementProject_Factory.GetStockMovementProjectsFromProjectId(prjId, null);
                if (stockMvts != null)
                {
                    // Each project row is mapped on its own into the returned list.
                    return stockMvts.Select(x => x.StockMovementProjectRowToStockMovementProject())
                        .ToList<IStockMovementProject>();
                }
            }
            
            // Reached with an empty list when the id is not positive or the factory returned null.
            return result;
        }
        /// <summary>
        /// Gets StockMovements by TrackingIds
        /// </summary>
        /// <param name="trkIds"></param>
        /// <param name="startDateTime"></param>
        /// <param name="endDateTime"></param>
        /// <returns></returns>
        public StockMovementList GetByTrackingIds(HashSet<int> trkIds,DateTime? startDateTime,DateTime? endDateTime)
        {
            // The date bounds are nullable and are handed unchanged to the factory query.
            var stockMvts = StockMovement_Factory.GetByTrackingIds(trkIds, startDateTime, endDateTime, Connection);
            StockArticle_Table allStockArticleTable = null;
            Tracking_Table allTrackingTable = null;
            if (stockMvts != null && stockMvts.Count > 0)
            {
                var staIds = new HashSet<int>(stockMvts.Where(mvt => mvt.STA_ID.ToInt32(0) > 0).Select(mvt => mvt.STA_ID.ToInt32(0)));
                if (staIds.Count > 0)
                {
                    allStockArticleTable = StockArticle_Factory.GetByIds(staIds, Connection);
                }
                
                // The tracking table is loaded from the caller's trkIds, not from the TRK_ID
                // values on the returned rows, and only when at least one movement was found.
                if (trkIds.Count > 0)
                {
                    allTrackingTable = Tracking_Factory.GetByIds(trkIds, Connection);
                }
            }
            return stockMvts.StockMovementTableToStockMovementsList(allStockArticleTable, allTrackingTable);
        }

        /// <summary>
        /// Create a list of StockMovement
        /// </summary>
        /// <param name="stockMovements"></param>
        public void CreateStockMovements(List<IStockMovement> stockMovements)
        {
            // A null list is rejected; an empty list still reaches Save with an empty table.
            if (stockMovements == null)
                throw new ArgumentNullException(nameof(stockMovements));

            // The empty table supplies the schema that the mapper needs to build new rows.
            var stockMouvementTable = StockMovement_Factory.GetEmptyTable(Connection);
            foreach (var movement in stockMovements)
            {
                var newRow = StockMovementMapper.StockMovementToNewStockMovementRow(movement, stockMouvementTable);
                // All new rows are staged first, then written by one Save call.
                stockMouvementTable.NewRow(newRow);
            }

            StockMovement_Factory.Save(stockMouvementTable, Connection);
            foreach (StockMovement_Row row in stockMouvementTable)
            {
                row.StockMovementRowToStockMovement(null);
            }
        }

        /// <summary>
        /// Create StockMovement based on CreateOutputStockMovementArgs
        /// Update then StockInput
        /// Create a custom transaction process : Put createsrv and verifysrv of function in same Transaction.
        /// If srv fail => no create, no modify
        /// </summary>
        /// <param name="args"></param>
        public IEnumerable<IStockMovement> CreateStockOutput(ICreateStockOutputArgs args)
        {
            // Both checks run before any table is created, so a bad argument touches nothing.
            if (args == null)
                throw new ArgumentNullException("serviceArgs");
            
            if (args.StockOutput == null)
                throw new ArgumentNullException("serviceArgs.StockOutput");

            StockMovement_Table outputTable;
            StockMovement_Table inputTable = null;
            TrackingOrigin_Table inputTrackingOriginTable = null;
            Tracking_Table inputTrackingTable = null;
            // The result starts with the output movement; the input movement and any movements
            // returned by the post-check are appended in that order.
            List<IStockMovement> mvtResult = new List<IStockMovement>(){args.StockOutput};

            outputTable = StockMovement_Factory.GetEmptyTable(Connection);
            StockMovementProject_Table projTable = null;

            StockMovement_Row outputRow;
            // Nothing becomes permanent until Commit near the end; an exception before it leaves
            // the using block without committing.
            using (DbTransactionManager tranMngr = new DbTransactionManager(Connection))//Override Tran
            {
                // The stopwatch times the whole transactional part for the success log message.
                var subStopw = new Stopwatch();
                subStopw.Reset();
                subStopw.Start();
                // The SP_Database collects every staged table and extra command, so a single Save
                // writes them together within tranMngr.
                var gsp = new SP_Database(tranMngr){UseListConnectionsForDbcExec = true};
                try
                {
                    // The output table is registered first, because the project rows and the input
                    // row both take their keys from it.
                    gsp.Add(outputTable);

                    if (args.StockInput != null)
                        mvtResult.Add(args.StockInput);

                    // The output row is built before any dependent row, since its STM_ID is copied
                    // into those rows.
                    outputRow = args.StockOutput.StockMovementToNewStockMovementRow(outputTable);

                    outputTable.NewRow(outputRow);

                    if (args.StockMovementProjects?.Count > 0)
                    {
                        projTable = StockMovementProject_Factory.GetEmptyTable(Connection);
                        gsp.Add(projTable);
                        // The dependency ties the project rows' STM_ID to the output row's STM_ID,
                        // and the loop also copies the output row's current STM_ID into each row.
                        gsp.AddDependency(projTable, new string[1] { "STM_ID" }, outputTable, new string[1] { "STM_ID" });
                        foreach (var stockProject in args.StockMovementProjects)
                        {
                            var newstockProject = stockProject.StockMovementProjectToNewStockMovementProjectRow(projTable);
                            // outputTable[0] is the single output row added above.
                            newstockProject.STM_ID = outputTable[0].STM_ID;
                            projTable.NewRow(newstockProject);
                        }
                    }


                    if (args.StockInput != null)
                    {
                        inputTable = StockMovement_Factory.GetEmptyTable(Connection, "STM_ID<0");

                        var inputRow = args.StockInput.StockMovementToNewStockMovementRow(inputTable);

                        gsp.Add(inputTable);

                        //On lie les deux MVT
                        gsp.AddDependency(inputTable, new[] { "STM_CLE_ORI" }, outputTable, new[] { "STM_ID" });

                        inputRow.STM_CLE_ORI = outputRow.STM_ID;

                        inputTable.NewRow(inputRow);

                        // The new tracking and its origin are only created when both are supplied;
                        // if only one is given, the check below throws before Save.
                        if (args.TrackingToCreateForInput != null && args.TrackingOriginToCreateForInput != null)
                        {
                            var tabInputTracking = new HashSet<int>();
                            // TrackingId.Value throws when the output movement has no tracking id.
                            tabInputTracking.Add(args.StockOutput.TrackingId.Value);
                            // The output's existing tracking row is loaded into the table, and the
                            // new tracking row for the input is added alongside it.
                            inputTrackingTable = Tracking_Factory.GetByIds(tabInputTracking, Connection);
                            gsp.Add(inputTrackingTable);

                            var inputTrackingRow = args.TrackingToCreateForInput.TrackingToNewTrackingRow(inputTrackingTable);
                            inputTrackingTable.NewRow(inputTrackingRow);

                            // The origin takes the new tracking's current key, and the dependency
                            // below keeps it linked through Save.
                            args.TrackingOriginToCreateForInput.TrackingId = inputTrackingRow.TRK_ID.ToInt32(0);
                            

                            inputTrackingOriginTable = TrackingOrigin_Factory.GetEmptyTable(Connection);
                            gsp.Add(inputTrackingOriginTable);

                            gsp.AddDependency(inputTrackingOriginTable, new [] {"TRK_ID"}, inputTrackingTable, new [] {"TRK_ID"});
                            gsp.AddDependency(inputTrackingOriginTable, new [] {"TRK_ID"}, inputTrackingTable, new [] {"TRK_ID"}, @"Provider: StockMovementProvider; Method:CreateStockOutput");
                            //Le stock d'entrée aussi à la meme XTracking même si c'est possiblement la meme
                            gsp.AddDependency(inputTable, new [] {"TRK_ID"}, inputTrackingTable, new [] {"TRK_ID"});

                            var inputTrackingOriginRow = args.TrackingOriginToCreateForInput.TrackingOriginToNewTrackingOriginRow(inputTrackingOriginTable);
                            inputTrackingOriginTable.NewRow(inputTrackingOriginRow);
                            
                            // The input movement is attached to the newly created tracking row.
                            inputRow.TRK_ID = inputTrackingRow.TRK_ID;

                        }

                        // The comparison is true exactly when one of the two tracking arguments is
                        // null and the other is not.
                        if ((args.TrackingToCreateForInput == null) != (args.TrackingOriginToCreateForInput == null))
                            throw new LogicException(ErrorCode.ImpossibleToCreateStockOutput,null,@"Erreur création stock",null);

                    }

                    if (args.BookingsToDelete?.Any() == true)
                    {
                        // Booking deletion is queued as a command to run after the last staged
                        // table, within the same transaction.
                        gsp.dbcExecAfterLastTable.Add(Booking_Factory.GetDeleteByIdsCommand(args.BookingsToDelete.ToHashSet(), Connection));
                    }

                    if (args.BookingsToUpdate?.Any() == true)
                    {
                        // The bookings are loaded by id and updated in place, so they are saved
                        // with the movements.
                        var bookingList = Booking_Factory.GetByIds(args.BookingsToUpdate.Select(book => book.Id).ToHashSet(), Connection);
                        gsp.Add(bookingList);

                        foreach (Booking_Row bookingRow in bookingList)
                        {
                            // A matching argument always exists, since the rows were loaded from
                            // the ids of these same arguments.
                            var booking = args.BookingsToUpdate.First(boo => boo.Id == bookingRow.BOO_ID.ToInt32(0));
                            booking.BookingToBookingRow(bookingRow);
                        }
                    }
                    // Writes every staged table and queued command in one pass within the open
                    // transaction.
                    gsp.Save();

                    // The callback gets the output and input movements after Save; the movements
                    // it returns are reloaded, overwritten from the returned objects, saved
                    // through a second SP_Database on the same transaction, and appended to the
                    // result.
                    if (args.CheckPostMvtFunction != null)
                    {
                        var mvtCheckPost = args.CheckPostMvtFunction.Invoke(mvtResult);
                        if (mvtCheckPost != null && mvtCheckPost.Any())
                        {
                            var gsp2 = new SP_Database(tranMngr);
                            var stockMovementTable2=StockMovement_Factory.GetByIds(mvtCheckPost.Select(mvt => mvt.Id).ToHashSet(), Connection);
                            gsp2.Add(stockMovementTable2);
                            foreach (var finalMvt in mvtCheckPost)
                            {
                                // Each row is looked up by primary key among the rows just
                                // reloaded for these ids.
                                var row=stockMovementTable2.FindPrimaryKey(finalMvt.Id);
                                finalMvt.StockMovementToStockMovementRow(row);
                            }
                            gsp2.Save();

                            //On Peut modifier mvtResult directement ici
                            mvtResult.AddRange(NormeLin.Base.Providers.Mappers.Stock.StockMovementMapper.StockMovementTableToStockMovementsList(stockMovementTable2, null, null)?.ToList());
                        }
                    }

                    //DANS la transaction On fait le calcul du PMP si besoin.
                    //Si le calcul plante , rien n'est fait.
                    if (mvtResult.Any())
                    {
                        // PMP prices are recomputed within the transaction, so a failure there
                        // also cancels the movements.
                        if (args.IsValuationEnabled)
                        {
                            // Only the default valuation type triggers the PMP update; other types
                            // leave prices unchanged.
                            if (args.ValuationType == default(StockValuationType))
                                StockMovement_Factory.UpdateStockMovementsPriceWithPMP(mvtResult, Connection);
                        }
                    }

                    tranMngr.Commit();
                    subStopw.Stop();
                    Log.WriteLog(LogEventType.Info,string.Format(@"Mouvement de stock générés avec succès en {0} ms.",subStopw.ElapsedMilliseconds));

                    // After commit, the input movement receives the saved output's STM_ID as its
                    // origin id.
                    if (args.StockInput != null)
                        args.StockInput.OriginId = outputRow.STM_ID.ToInt32(0);
                }
                finally
                {
                    // gsp is disposed even when an exception escapes; tranMngr is then disposed by
                    // the using block without a commit.
                    gsp?.Dispose();
                }
            }

            // The saved rows are mapped again after the transaction completes.
            if (outputTable?.Count > 0)
            {
                outputTable[0].StockMovementRowToStockMovement(null);
            }
            if (inputTable?.Count > 0)
            {
                inputTable[0].StockMovementRowToStockMovement(null);
            }
            
            return mvtResult;
        }

        /// <summary>
        /// Update a list of StockMovement
        /// </summary>
        /// <param name="stockMovements"></param>
        public void UpdateStockMovements(StockMovementList stockMovements)
        {
            // Only movements whose ids exist in the database get a row; ids with no stored row are
            // skipped without error.
            var stockMovementTable = StockMovement_Factory.GetByIds(new HashSet<int>(stockMovements.Select(mvt => mvt.Id)), Connection);
            foreach (StockMovement_Row row in stockMovementTable)
            {
                var stockMvtRow = row;
                // If the list holds the same id twice, First applies only the first of them.
                stockMovements.First(mvt => mvt.Id == stockMvtRow.STM_ID.ToInt32(0)).StockMovementToStockMovementRow(stockMvtRow);
            }
            StockMovement_Factory.Save(stockMovementTable, Connection);
        }


        /// <summary>
        /// Returns a list of StockMovement formed with only quantityOut, ProjectId, StockArticleId /!\ not considered as complete (lack of other field valuation. For price calculation only)
        /// </summary>
        /// <param name="stockMovementList"></param>
        /// <returns></returns>
        public List<IStockMovement> GetPMP(List<IStockMovement> stockMovementList)
        {
            // The returned movements carry only id, article, company, date and unit price, and are
            // meant for price calculation only.
            var mvtTable = StockMovement_Factory.GetPMP(stockMovementList, Connection);

            // A null table from the factory yields an empty list.
            return mvtTable?.Select(x => new Jalvavel.Logic.Objects.Stock.StockMovement()
            {
                    Id = x.STM_ID.ToInt32(0),
                    StockArticleId = x.STA_ID.ToInt32(0),
                    CompanyId = x.CPY_ID.ToInt32(0),
                    MvtDateTime = x.STM_DAT.ToDateTime(true),
                    Price = x.STM_PRICE_UNIT.ToDoubleNullable(),
                    
                }
            ).ToList<IStockMovement>() ?? new List<IStockMovement>();
        }
        /// <summary>
        /// Updates the price of the given stock movements with the PMP
        /// </summary>
        /// <param name="movementList"></param>
        public void UpdateStockMovementsPriceWithPMP(List<IStockMovement> movementList)
        {
            // Runs the same factory PMP update that CreateStockOutput uses, but on its own rather
            // than inside that transaction.
            StockMovement_Factory.UpdateStockMovementsPriceWithPMP(movementList, Connection);
        }


        /// <summary>
        /// Retrieve all stock projects referenced by a group of children stock movements (based upon their output stockmovementsids), by visiting recursively the nesting
        /// optionnaly only preassembly
        /// </summary>
        public List<IStockMovementProject> GetProjectsFromNesting(List<int> outputStockMovementIds, bool paramPreAssembly = false)
        {
            // A null or empty id list returns null, not an empty list, so callers must check for
            // null.
            if (outputStockMovementIds != null && outputStockMovementIds.Any())
            {
                var stockProjects = StockMovementProject_Factory.GetProjectsFromNesting(outputStockMovementIds, paramPreAssembly, Connection);
                return stockProjects?.Select(x => x.StockMovementProjectRowToStockMovementProject()).ToList<IStockMovementProject>();

            }

            return null;
        }

        public void CreateStockMovementProjects(List<IStockMovementProject> projects)
        {
            // A null or empty list writes nothing.
            if (projects != null && projects.Any())
            {
                var stockProjectsTable = StockMovementProject_Factory.GetEmptyTable(Connection);

                foreach (var projet in projects)
                {
                    var newRow = projet.StockMovementProjectToNewStockMovementProjectRow(stockProjectsTable);
                    stockProjectsTable.NewRow(newRow);
                }

                // All project rows are staged first and saved by one call.
                StockMovementProject_Factory.Save(stockProjectsTable, Connection);

                stockProjectsTable.StockMovementProjectTableToStockMovementProjectsList();
            }
        }

        /// <summary>
        /// Gets project from a stockmovement road recuesrvively, same idea as the CreateOrderProject
        /// </summary>
        /// <param name="idStockMovement"></param>
        /// <returns></returns>
        public List<IStockMovementProject> GetStockMovementProjects(int idStockMovement)
        {
            // The factory finds the projects for the given movement id, and the result is mapped
            // to a list.
            return StockMovementProject_Factory.GetStockMovementProjects(idStockMovement, Connection).StockMovementProjectTableToStockMovementProjectsList();
        }



        public List<IStockMovement> GetStockMovementsByDeliveryDetailIds(HashSet<int> deliveryDetailIds)
        {
            
            // Returns null when the factory returns null.
            var stockMovTable = StockMovement_Factory.GetStockMovementsByDeliveryDetailIds(deliveryDetailIds, Connection);
            return stockMovTable?.Select(row => row.StockMovementRowToStockMovement(null)).ToList<IStockMovement>();
            
        }
        
        public int DeleteStockMovementsByIds(HashSet<int> stmIds)
        {
            var deletedRowTotalCount = 0;
            // Both deletions run under one transaction manager, so a failure in either leaves the
            // Commit unreached.
            using (var tM = new DbTransactionManager(Connection))
            {
                // Project links are deleted before the movements, and their count is added to the
                // total, so the result counts both kinds of rows.
                deletedRowTotalCount += StockMovementProject_Factory.DeleteByIds(stmIds, Connection);

                deletedRowTotalCount += StockMovement_Factory.DeleteByIds(stmIds, Connection);

                tM.Commit();
            }
            return deletedRowTotalCount;
        }

        /// <summary>
        /// Gets stockMovement for deleting validation
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public List<IStockMovement> GetStockMovementByIdsForDelete(HashSet<int> ids)
        {
            // Loads through the factory's delete-check query and maps without stock article or
            // tracking data.
            var res = StockMovement_Factory.GetByIdsForDelete(ids, Connection);            
            return res.StockMovementTableToStockMovementsList(null,null).ToList<IStockMovement>();
        }

    }
}
