/*
 * Reads and writes stock deliveries, their detail lines and the per-detail project rows on the
 * inherited Connection. Factory calls load or save table objects, and DeliveryMapper converts
 * between those rows and logic-layer objects. Multi-row writes run inside a DbTransactionManager
 * and commit only after every save has returned. CreateDelivery and UpdateDeliveryDetails register
 * tables with an SP_Database, so a single Save writes them together. Project-row creation shares
 * one instance field: BeginCreateDeliveryDetailProjects fills it with an empty table,
 * InternalCreateDeliveryDetailProject adds rows to it, and EndCreateDeliveryDetailProjects clears
 * it.
 */
namespace NormeLin.Base.Providers.Stock
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;

    using Jalvavel.Logic.Objects;
    using ZalneBex.Enums;
    using ZalneBex.Enums.Stock;
    using ValvoNia.Base.Extensions;
    using Jalvavel.Logic.Objects.Exceptions;
    using Jalvavel.Logic.Objects.Providers.Stock;
    using Jalvavel.Logic.Objects.Stock;

    using DeliveryDetailProject_Table = NormeLin.Base.DeliveryDetailProject.DeliveryDetailProject_Table;
    using DeliveryDetailProject_Row = NormeLin.Base.DeliveryDetailProject.DeliveryDetailProject_Row;

    /// <summary>
    /// Instances keep batch state between calls in currentDeliveryDetailProjectTable, so two
    /// batches run on one instance work on the same table.
    /// </summary>
    public class DeliveryProvider : ProviderBase, IDeliveryProvider
    {
        #region "Fields"

        /// <summary>
        /// Holds the project table being filled between Begin and End; null means no batch is open,
        /// and InternalCreateDeliveryDetailProject checks for null to decide whether it must open
        /// and close a batch itself.
        /// </summary>
        private DeliveryDetailProject_Table currentDeliveryDetailProjectTable = null;

        #endregion "Fields"

        #region "Constructors"

        /// <summary>
        /// All work goes through the inherited Connection, which the base class builds from
        /// dbParams.
        /// </summary>
        public DeliveryProvider(IDbParams dbParams)
            : base(dbParams)
        {

        }

        #endregion "Constructors"

        #region "Methods"

        #region "Private"

        /// <summary>
        /// Maps one project into a new row of the current table. When createTableIfNotBegan is
        /// true, it saves the whole table and returns the mapping of its first row. When false, the
        /// row is only added, null is returned and the caller must save. If no batch was open, one
        /// is opened for this call and closed again in the finally block.
        /// </summary>
        private IDeliveryDetailProject InternalCreateDeliveryDetailProject(IDeliveryDetailProject deliveryDetailProject, bool createTableIfNotBegan = true)
        {
            // The check runs before any batch is opened, so a null argument leaves the field
            // untouched.
            if (deliveryDetailProject == null)
                throw new ArgumentNullException("deliveryDetailProject");

            // This stays false when a batch was already open, so the finally block leaves a
            // caller's batch open; it becomes true only if Begin obtained a table.
            bool applyAtEnd = false;
            if (currentDeliveryDetailProjectTable == null)
            {
                applyAtEnd = BeginCreateDeliveryDetailProjects();
            }

            DeliveryDetailProject deliveryDetailProjectCreated = null;

            try
            {
                DeliveryDetailProject_Row deliveryDetailProjectRow;

                // Store the DeliveryDetailProject in the DataTable
                deliveryDetailProjectRow = NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper.DeliveryDetailProjectToNewDeliveryDetailProjectRow(
                    deliveryDetailProject, this.currentDeliveryDetailProjectTable);

                // The mapper builds the row against the current table, and NewRow adds it so the
                // next factory Save includes it.
                this.currentDeliveryDetailProjectTable.NewRow(deliveryDetailProjectRow);

                // GetFirst returns the first row of the table, which is the row just added only
                // when this call opened the table; in an already open batch with earlier rows, an
                // earlier row is returned.
                if (createTableIfNotBegan == true)
                {
                    NormeLin.Base.DeliveryDetailProject.DeliveryDetailProject_Factory.Save(this.currentDeliveryDetailProjectTable, this.Connection);

                    deliveryDetailProjectCreated = NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper.DeliveryDetailProjectRowToDeliveryDetailProject(this.currentDeliveryDetailProjectTable.GetFirst());
                }
            }
            finally
            {
                // Runs even if mapping or Save throws, so a batch this method opened never stays
                // in the field.
                if (applyAtEnd == true)
                {
                    EndCreateDeliveryDetailProjects();
                }
            }

            return deliveryDetailProjectCreated;
        }

        #endregion "Private"

        #region "Public"
        #region Delivery

        /// <summary>
        /// A null mapper result is passed on as null rather than an empty list; otherwise
        /// ToList&lt;IDelivery&gt; copies the deliveries into a list of the interface type.
        /// </summary>
        public List<IDelivery> GetDeliveryByOrderIds(HashSet<int> orderIds)
        {
            var deliveryList = NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper
                                        .DeliveryTableToDeliveriesList(NormeLin.Base.Delivery.Delivery_Factory.GetByOrderIds(orderIds, this.Connection));

            if (deliveryList == null)
                return null;

            return deliveryList.ToList<IDelivery>();
        }

        /// <summary>
        /// The two nulls go to the mapper's extra parameters; the third one carries tracking in
        /// GetDeliveryDetailByDeliveryId, so no tracking is attached here.
        /// </summary>
        public Jalvavel.Logic.Objects.Stock.DeliveryDetailList GetDeliveryDetailByOrderId(int ordId)
        {
            return NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper
                                        .DeliveryDetailTableToDeliveryDetailsList(NormeLin.Base.DeliveryDetail.DeliveryDetail_Factory.GetByOrderId(ordId, this.Connection), null, null);
        }

        /// <summary>
        /// Loads the details of one delivery and attaches tracking rows only when expandMode
        /// includes the Tracking flag.
        /// </summary>
        public Jalvavel.Logic.Objects.Stock.DeliveryDetailList GetDeliveryDetailByDeliveryId(int dlvId, DeliveryExpandMode expandMode)
        {
            // Stays null when Tracking is not requested, and the mapper receives that null in
            // place of tracking rows.
            NormeLin.Base.Tracking.Tracking_Table trackingList = null;

            // get the delivery details of the given delivery
            var deliveryDetailTable = NormeLin.Base.DeliveryDetail.DeliveryDetail_Factory.GetByDlvIds(new HashSet<int> { dlvId }, this.Connection);

            // Only get tracking if it is requested
            if (expandMode.HasFlag(DeliveryExpandMode.Tracking))
            {
                // HasFlag checks a single bit, so a mode that combines Tracking with other flags
                // still loads tracking.
                trackingList = NormeLin.Base.Tracking.Tracking_Factory.GetByDeliveryId(dlvId, this.Connection);
            }

            return NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper.DeliveryDetailTableToDeliveryDetailsList(deliveryDetailTable, null, trackingList);
        }

        /// <summary>
        /// Same null pass-through and interface copy as GetDeliveryByOrderIds, but the deliveries
        /// are selected by their own ids.
        /// </summary>
        public List<IDelivery> GetDeliveryByIds(HashSet<int> deliveryIds)
        {
            var deliveryList = NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper
                                        .DeliveryTableToDeliveriesList(NormeLin.Base.Delivery.Delivery_Factory.GetByIds(deliveryIds, this.Connection));

            if (deliveryList == null)
                return null;

            return deliveryList.ToList<IDelivery>();
        }

        /// <summary>
        /// Builds one delivery row, detail rows and project rows in fresh empty tables, links child
        /// keys to parent rows, and writes everything with one spDB.Save inside one transaction. A
        /// duplicate-key SQL error becomes a LogicException with DUPLICATE_KEY.
        /// </summary>
        public void CreateDelivery(IDelivery delivery)
        {
            #region Parameters check

            if (delivery == null)
                throw new ArgumentNullException("delivery");

            #endregion Parameters check

            //--- Création des tables

            NormeLin.Base.DeliveryDetail.DeliveryDetail_Table deliveryDetailTable;
            // These tables are declared outside the try block.
            NormeLin.Base.DeliveryDetailProject.DeliveryDetailProject_Table deliveryDetailProjectTable;

            try
            {
                // Commit comes after spDB.Save inside the same block, so any exception while
                // building or saving skips the commit.
                using (var DbManager = new DbTransactionManager(this.Connection))
                {
                    //--------------------
                    //Création de la table delivery:

                    //Table delivery_Table en cours (Vide)

                    var deliveryTable = NormeLin.Base.Delivery.Delivery_Factory.GetEmptyTable(this.Connection);

                    // Création d'une ligne contenant les données de la delivery
                    var newDeliveryRow = NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper.DeliveryToNewDeliveryRow(delivery, deliveryTable);

                    // Ajout de la delivery dans la table delivery_Table en cours
                    deliveryTable.NewRow(newDeliveryRow);

                    //--------------------
                    // Création de la Table DeliveryDetail			
                    deliveryDetailTable = NormeLin.Base.DeliveryDetail.DeliveryDetail_Factory.GetEmptyTable(this.Connection);

                    //---------------------
                    // Création de la Table DeliveryDetailProject			
                    deliveryDetailProjectTable = NormeLin.Base.DeliveryDetailProject.DeliveryDetailProject_Factory.GetEmptyTable(this.Connection);

                    // arrange dependencies between tables
                    using (var spDB = new SP_Database(DbManager))
                    {
                        //--- liaison entre les ORM et la base

                        spDB.Add(deliveryDetailProjectTable);//2
                        // Declares that DeliveryDetail.DLV_ID refers to Delivery.DLV_ID, so Save
                        // can order the write from delivery to detail.
                        spDB.AddDependency(deliveryDetailTable, new[] {"DLV_ID"}, deliveryTable, new[] { "DLV_ID" }, "");

                        spDB.Add(deliveryDetailTable);//3
                        // Declares the second link, DeliveryDetailProject.DLD_ID to
                        // DeliveryDetail.DLD_ID, completing the chain delivery, detail, project.
                        spDB.AddDependency(deliveryDetailProjectTable, new[] { "DLD_ID" }, deliveryDetailTable, new[] {"DLD_ID"}, "");

                        // Every table is registered before any detail or project row exists; rows
                        // appended later go into these same table objects, which spDB.Save then
                        // writes.
                        spDB.Add(deliveryTable);

                        //---------------------- Créationd des lignes deliverydetail

                        if (delivery.Details != null && delivery.Details.Count > 0)
                        {
                            // Details with Quantity of zero or less are dropped together with all
                            // their projects; for example, details with quantities 3, 0 and 2
                            // produce two detail rows.
                            foreach (var det in delivery.Details.Where(det => det.Quantity > 0))
                            {
                                //création et insertion de la ligne DetailDelivery
                                var newDeliveryDetailRow = new NormeLin.Base.DeliveryDetail.DeliveryDetail_Row(deliveryDetailTable.GetTable());
                                NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper.DeliveryDetailToDeliveryDetailRow(det, newDeliveryDetailRow);
                                // Copies the key the delivery row holds into the detail row, which
                                // the DLV_ID dependency declared above relates back to the
                                // delivery.
                                newDeliveryDetailRow.DLV_ID = newDeliveryRow.DLV_ID;
                                deliveryDetailTable.NewRow(newDeliveryDetailRow);

                                //---------------------- Créationd des lignes DetailDeliveryProject si il y'en a pour chaque ligne de 
                                //DetailDelivery

                                if (det.DeliveryDetailProjects != null && det.DeliveryDetailProjects.Count > 0)
                                {
                                    foreach (var deliveryDetailProject in det.DeliveryDetailProjects)
                                    {
                                        // Projects with Quantity of zero or less are skipped, even
                                        // under a kept detail.
                                        if (deliveryDetailProject.Quantity > 0)
                                        {
                                            var newDeliveryDetailProjectRow = new NormeLin.Base.DeliveryDetailProject.DeliveryDetailProject_Row(deliveryDetailProjectTable.GetTable());
                                            NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper.DeliveryDetailProjectToDeliveryDetailProjectRow(deliveryDetailProject, newDeliveryDetailProjectRow);
                                            // Links the project row to its detail row through
                                            // DLD_ID, the column named in the second dependency.
                                            newDeliveryDetailProjectRow.DLD_ID = newDeliveryDetailRow.DLD_ID;
                                            deliveryDetailProjectTable.NewRow(newDeliveryDetailProjectRow);
                                        }
                                    }
                                }
                            }
                        }

                        //... And save it at the end, from parent to child
                        spDB.Save();
                    }
                    //---------------------

                    DbManager.Commit();

                    //---- Mapping from row to entity
                    NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper.DeliveryRowWithDetailToDelivery(deliveryTable.GetFirst(), deliveryDetailTable, deliveryDetailProjectTable);

                    #region catch number
                }
            }
            catch (SP_SQLDatabaseException spException)
            {
                // Only an SqlException inside the wrapper is examined; number 2627 is SQL Server's
                // unique-key violation, so it maps to DUPLICATE_KEY and keeps the message, the
                // detail and the SqlException as the inner error.
                if (spException.BaseException != null && spException.BaseException is SqlException)
                {
                    var sqlException = (SqlException)spException.BaseException;
                    if (sqlException.Number == 2627)
                        throw new LogicException(ErrorCode.DUPLICATE_KEY, spException.Message, spException.MessageDetail,
                            sqlException);
                }
                // Any other SP_SQLDatabaseException, including one without an SqlException inside,
                // is thrown again unchanged.
                throw spException;
            }
            catch
            {
                throw;
            }
            #endregion catch number
        }

        /// <summary>
        /// Loads the stored delivery by Id, overwrites that row from the given object, saves it and
        /// returns the row mapped back. The returned object therefore reflects the values as
        /// stored, not the input object.
        /// </summary>
        public IDelivery UpdateDelivery(IDelivery delivery)
        {
            #region Parameters check

            if (delivery == null)
                throw new ArgumentNullException("delivery");

            #endregion Parameters check

            IDelivery deliveryUpdated = null;

            try
            {
                using (var DbManager = new DbTransactionManager(this.Connection))
                {
                    // The row is read through GetFirst, so delivery.Id must match a stored
                    // delivery.
                    var deliveryTable = NormeLin.Base.Delivery.Delivery_Factory.GetById(delivery.Id, this.Connection);
                    NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper.DeliveryToDeliveryRow(delivery, deliveryTable.GetFirst());

                    NormeLin.Base.Delivery.Delivery_Factory.Save(deliveryTable, this.Connection);

                    // Fill the deliveryUpdated object to be returned
                    deliveryUpdated = NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper.DeliveryRowToDelivery(deliveryTable.GetFirst());

                    // The result is mapped before Commit, but it is returned only if Commit
                    // succeeds; an exception skips the return.
                    DbManager.Commit();
                }
            }
            catch (SP_SQLDatabaseException spException)
            {
                if (spException.BaseException != null && spException.BaseException is SqlException)
                {
                    var sqlException = (SqlException)spException.BaseException;
                    if (sqlException.Number == 2627)
                        throw new LogicException(ErrorCode.DUPLICATE_KEY, spException.Message, spException.MessageDetail,
                            sqlException);
                }
                throw spException;
            }
            catch
            {
                throw;
            }

            return deliveryUpdated;
        }

        #endregion Delivery

        #region DeliveryDetailProject

        /// <summary>
        /// Creates several projects with one save. It opens a batch, adds each project without
        /// saving, saves the table once, then maps every row of the table into the result. For
        /// example, three inputs give three rows, one Save and three returned projects. An empty
        /// input touches no table and returns an empty list.
        /// </summary>
        public List<IDeliveryDetailProject> CreateDeliveryDetailProjects(List<IDeliveryDetailProject> deliveryDetailProjects)
        {
            #region Parameters check
            if (deliveryDetailProjects == null)
                throw new ArgumentNullException("deliveryDetailProjects");
            #endregion Parameters check

            //---
            // Declaration of the list of DeliveryDetailProject that will be created
            Jalvavel.Logic.Objects.Stock.DeliveryDetailProjectList deliveryDetailProjectCreatedList = null;

            if (deliveryDetailProjects.Count > 0)
            {
                // The batch is open before the loop, so InternalCreateDeliveryDetailProject sees
                // the table and leaves closing it to the finally block below.
                BeginCreateDeliveryDetailProjects();
                try
                {
                    foreach (var requestDel in deliveryDetailProjects)
                    {
                        // Passing false makes each call only add its row; saving them together
                        // happens once after the loop.
                        InternalCreateDeliveryDetailProject(requestDel, false);
                    }

                    // One Save writes every row added in the loop.
                    NormeLin.Base.DeliveryDetailProject.DeliveryDetailProject_Factory.Save(this.currentDeliveryDetailProjectTable, this.Connection);

                    // Récupération de la liste des DLP créés
                    deliveryDetailProjectCreatedList = NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper.DeliveryDetailProjectTableToDeliveryDetailProjectsList(
                                                                                                                this.currentDeliveryDetailProjectTable);
                }
                finally
                {
                    // Fermeture de la currentTable
                    EndCreateDeliveryDetailProjects();
                }
            }

            // Callers always get a list: an empty input returns a new empty list instead of null.
            if (deliveryDetailProjectCreatedList == null)
                return new List<IDeliveryDetailProject>();

            return deliveryDetailProjectCreatedList.ToList<IDeliveryDetailProject>();
        }

        /// <summary>
        /// Uses the default true flag, so the project is saved at once. Without an open batch, the
        /// call opens and closes its own. Inside a batch begun by a caller, it saves the whole
        /// current table and returns the first row.
        /// </summary>
        public IDeliveryDetailProject CreateDeliveryDetailProject(IDeliveryDetailProject deliveryDetailProject)
        {
            return InternalCreateDeliveryDetailProject(deliveryDetailProject);
        }

        /// <summary>
        /// Create an empty DeliveryDetailProject table used as the current table
        /// </summary>
        public bool BeginCreateDeliveryDetailProjects()
        {
            // Replaces any table already held, so rows added but not saved before a second Begin
            // are dropped.
            this.currentDeliveryDetailProjectTable = NormeLin.Base.DeliveryDetailProject.DeliveryDetailProject_Factory.GetEmptyTable(this.Connection);

            // Returns true exactly when the factory produced a table.
            return (this.currentDeliveryDetailProjectTable != null);
        }

        /// <summary>
        /// Release the current DeliveryDetailProject table
        /// </summary>
        public bool EndCreateDeliveryDetailProjects()
        {
            // Only drops the reference: rows not yet saved are not written, and the method always
            // returns true.
            this.currentDeliveryDetailProjectTable = null;

            return true;
        }
        #endregion DeliveryDetailProject

        /// <summary>
        /// Looks up one delivery by its order id together with its delivery number, then maps the
        /// row to a delivery object.
        /// </summary>
        public IDelivery GetDeliveryByNumber(int ordId, string deliveryNumber)
        {
            return NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper.DeliveryRowToDelivery(NormeLin.Base.Delivery.Delivery_Factory.GetByNumber(
                                                                                                                                    ordId, deliveryNumber, this.Connection));
        }

        /// <summary>
        /// Get new auto number for the given company and delivery date
        /// </summary>
        public string GetDeliveryAutoNumber(int cpyId, DateTime deliveryDate)
        {
            // Number generation is left entirely to the factory, for the given company and
            // delivery date, and runs outside any transaction opened here.
            return NormeLin.Base.Delivery.Delivery_Factory.GetDeliveryAutoNumber(cpyId, deliveryDate, this.Connection);
        }

        /// <summary>
        /// Delegates straight to the factory for the given nesting id, with no transaction wrapper
        /// in this method.
        /// </summary>
        public void ReleaseDeliveryDetailProject(int nestingId)
        {
            NormeLin.Base.DeliveryDetailProject.DeliveryDetailProject_Factory.ReleaseDeliveryDetailProjects(nestingId, this.Connection);
        }

        /// <summary>
        /// A null factory result is passed on as null; otherwise each row is mapped with null for
        /// both extra mapper arguments.
        /// </summary>
        public List<IDeliveryDetail> GetDeliveryDetailsByDeliveryIds(HashSet<int> deliveryIds)
        {
            var deliveryDetailRowList = NormeLin.Base.DeliveryDetail.DeliveryDetail_Factory.GetByDlvIds(
                                                                                            deliveryIds, this.Connection);

            if (deliveryDetailRowList == null)
                return null;

            return deliveryDetailRowList.Select(row => NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper.DeliveryDetailRowToDeliveryDetail(row, null, null)).ToList<IDeliveryDetail>();
        }

        /// <summary>
        /// Loads the stored rows for all given ids, overwrites each row matched by id from its
        /// input, and writes the whole set with one spDB.Save inside a transaction. Duplicate-key
        /// errors are translated as in CreateDelivery.
        /// </summary>
        public void UpdateDeliveryDetails(List<IDeliveryDetail> deliveryDetails)
        {
            if (deliveryDetails == null)
                throw new ArgumentNullException("deliveryDetails");

            try
            {
                using (var DbManager = new DbTransactionManager(this.Connection))
                {
                    // ToHashSet collapses repeated ids, so each row is loaded once even if the
                    // same detail appears twice in the input.
                    var deliveryDetailRowList = NormeLin.Base.DeliveryDetail.DeliveryDetail_Factory.GetByIds(
                                                                                                    deliveryDetails.Select(dld => dld.Id).ToHashSet(), this.Connection);

                    using (var spDB = new SP_Database(DbManager))
                    {
                        // The loaded rows are registered before they change, so the updates made
                        // in the loop are written by the Save below.
                        spDB.Add(deliveryDetailRowList);

                        foreach (var deliveryDetail in deliveryDetails)
                        {
                            DeliveryDetail internalDeliveryDetail = null;

                            // The as-cast gives null for any other IDeliveryDetail type, and such
                            // inputs are skipped without error.
                            internalDeliveryDetail = deliveryDetail as DeliveryDetail;

                            if (internalDeliveryDetail != null)
                            {
                                // Matches by DLD_ID converted with ToInt32(0); an input whose id
                                // has no loaded row is skipped.
                                var deliveryDetailRow = deliveryDetailRowList.FirstOrDefault(dld => dld.DLD_ID.ToInt32(0) == deliveryDetail.Id);
                                if (deliveryDetailRow != null)
                                {
                                    NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper.DeliveryDetailToDeliveryDetailRow(internalDeliveryDetail, deliveryDetailRow);
                                }
                            }
                        }

                        spDB.Save();
                    }

                    DbManager.Commit();
                }
            }
            catch (SP_SQLDatabaseException spException)
            {
                // Same translation as in CreateDelivery: SQL error 2627 becomes DUPLICATE_KEY, and
                // other errors are thrown again.
                if (spException.BaseException != null && spException.BaseException is SqlException)
                {
                    var sqlException = (SqlException)spException.BaseException;
                    if (sqlException.Number == 2627)
                        throw new LogicException(ErrorCode.DUPLICATE_KEY, spException.Message, spException.MessageDetail,
                            sqlException);
                }
                throw spException;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the count reported by the factory, and it is returned only after the delete has
        /// been committed.
        /// </summary>
        public int DeleteDeliveryDetailByIds(HashSet<int> deliveryDetailIds)
        {
            int nbrDelivery = 0;
            using (var DbManager = new DbTransactionManager(this.Connection))
            {
                nbrDelivery = NormeLin.Base.DeliveryDetail.DeliveryDetail_Factory.DeleteByIds(deliveryDetailIds, this.Connection);
                DbManager.Commit();
            }
            return nbrDelivery;
        }

        /// <summary>
        /// Maps each project row found for the given detail ids into a list of the interface type.
        /// </summary>
        public List<IDeliveryDetailProject> GetDeliveryDetailProjectsByDldIds(HashSet<int> dldIds)
        {
            var deliveryDetailProjectRowList = NormeLin.Base.DeliveryDetailProject.DeliveryDetailProject_Factory.GetByDldIds(dldIds, this.Connection);

            return deliveryDetailProjectRowList.Select(row => NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper.DeliveryDetailProjectRowToDeliveryDetailProject(row)).ToList<IDeliveryDetailProject>();
        }

        /// <summary>
        /// Same pattern as DeleteDeliveryDetailByIds: the factory count is returned after Commit.
        /// </summary>
        public int DeleteDeliveryDetailProjectByIds(HashSet<int> dlpIds)
        {
            int nbrDLP = 0;
            using (var DbManager = new DbTransactionManager(this.Connection))
            {
                nbrDLP = NormeLin.Base.DeliveryDetailProject.DeliveryDetailProject_Factory.DeleteByIds(dlpIds, this.Connection);
                DbManager.Commit();
            }

            return nbrDLP;
        }

        /// <summary>
        /// Quantities are written by a single factory call inside a transaction, and the change
        /// commits only if that call returns.
        /// </summary>
        public void UpdateDeliveryDetailProjectsQuantity(List<IDeliveryDetailProject> deliveryDetailProjects)
        {
            if (deliveryDetailProjects == null)
                throw new ArgumentNullException("deliveryDetailProjects");

            using (var DbManager = new DbTransactionManager(this.Connection))
            {
                NormeLin.Base.DeliveryDetailProject.DeliveryDetailProject_Factory.UpdateQuantity(deliveryDetailProjects, this.Connection);
                DbManager.Commit();
            }
        }

        /// <summary>
        /// The null check runs before a transaction is opened, and the count comes from the
        /// factory.
        /// </summary>
        public int DeleteDeliveryByIds(HashSet<int> deliveryIds)
        {
            if (deliveryIds == null)
                throw new ArgumentNullException("deliveryIds");

            int nbrDelivery = 0;
            using (var DbManager = new DbTransactionManager(this.Connection))
            {
                nbrDelivery = NormeLin.Base.Delivery.Delivery_Factory.DeleteByIds(deliveryIds, this.Connection);
                DbManager.Commit();
            }
            return nbrDelivery;
        }

        /// <summary>
        /// Finds the deliveries that own the given detail ids; a null mapper result stays null.
        /// </summary>
        public List<IDelivery> GetDeliveriesByDeliveryDetailIds(HashSet<int> dldIds)
        {
            var deliveryList = NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper.DeliveryTableToDeliveriesList(NormeLin.Base.Delivery.Delivery_Factory.GetByDeliveryDetailIds(dldIds, Connection));
            if (deliveryList == null)
                return null;

            return deliveryList.ToList<IDelivery>();
        }

        /// <summary>
        /// Unlike GetDeliveryDetailByOrderId, this returns a plain list of IDeliveryDetail, each
        /// row mapped with null for both extra arguments.
        /// </summary>
        public List<IDeliveryDetail> GetDeliveryDetailByIds(HashSet<int> dldIds)
        {
            var deliveryList = NormeLin.Base.DeliveryDetail.DeliveryDetail_Factory.GetByIds(dldIds, Connection);
            if (deliveryList == null)
                return null;

            return deliveryList.Select(row => NormeLin.Base.Providers.Mappers.Stock.DeliveryMapper.DeliveryDetailRowToDeliveryDetail(row, null, null)).ToList<IDeliveryDetail>();
        }

        #endregion "Public"

        #endregion "Methods"
    }
}
