using ValvoNia.Base.Extensions;
using NormeLin.Base.StockArticle;
using NormeLin.Base.Certificate;
using NormeLin.Base.Filter;
using NormeLin.Base.Heat;
using NormeLin.Base.Providers.Mappers.Stock;
using NormeLin.Base.Tracking;
using NormeLin.Base.TrackingOrigin;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Providers.Stock;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace NormeLin.Base.Providers.Stock
{
    /// <summary>
    /// Provider de gestion des tracking
    /// </summary>
    public class TrackingProvider : ProviderBase, ITrackingProvider
    {
        /// <summary>
        /// Table de travail pour la création des code barre liés aux trkacings
        /// </summary>
        private Tracking_Table trackingWorkTable;

        /// <summary>
        /// Table de travail pour la création des code barre liés aux certificates
        /// </summary>
        private Certificate_Table certificateWorkTable;

        /// <summary>
        /// Table de travail pour la création des heats
        /// </summary>
        private Heat_Table heatWorkTable;

        /// <summary>
        /// Initializes a new instance of the <see cref="TrackingProvider"/> class.
        /// </summary>
        /// <param name="dbParams">Parameters for current db.</param>
        public TrackingProvider(IDbParams dbParams) : base(dbParams)
        {
        }

        /// <summary>
        /// Retourne la listes des certificates
        /// </summary>
        /// <param name="cpyId">ID de la société</param>
        /// <param name="crtId">Id du certificat</param>
        /// <param name="ordId">Id de la commande</param>
        /// <param name="supId">Id du fournisseur</param>
        /// <param name="trkId">id du stock article</param>
        /// <param name="staId">id du stack article</param>
        /// <returns>liste des certifcates</returns>
        public List<ICertificate> GetCertificates(int cpyId = -1, int ordId = -1, int supId = -1, int crtId = -1, int trkId = -1, int staId = -1)
        {
            // Starts as an empty list, so a null table from the factory still yields an empty
            // result rather than null.
            List<ICertificate> certificateList = new List<ICertificate>();
            Certificate_Table certificateTable = null;

            // Filters are applied by precedence, not combined: a positive certificate id wins over
            // every other argument, then order id, then tracking or stack article id, then
            // supplier or company. Values of zero or below mean "not set".
            if (crtId > 0)
            {
                certificateTable = Certificate_Factory.GetById(crtId, Connection);
            }
            else
            {
                if (ordId > 0)
                {
                    // With an order id, the supplier, tracking and stack article ids still narrow
                    // the query, but the company id is ignored.
                    certificateTable = Certificate_Factory.GetByOrderId(ordId, supId, trkId, staId, Connection);
                }
                else if (trkId > 0 || staId > 0)
                {
                    // Reached when either id is set; the other one is passed as is, so a value of
                    // -1 reaches the factory unchanged.
                    certificateTable = Certificate_Factory.GetByTrackingId(trkId, supId, staId, Connection);
                }
                else if (supId > 0 || cpyId > 0)
                {
                    // Either id alone is enough to reach this branch; the one left unset is passed
                    // through as -1.
                    certificateTable = Certificate_Factory.GetCertificates(cpyId, supId, Connection);
                }
                else
                {
                    // No usable filter was given: both ids are forced to -1, so a zero or negative
                    // company or supplier id ends up here too.
                    certificateTable = Certificate_Factory.GetCertificates(-1, -1, Connection);
                }
            }

            if (certificateTable != null)
            {
                certificateList = TrackingMapper.CertificateTableToCertificateList(certificateTable);
            }

            // Copies the list, so the caller never shares an instance with the mapper result.
            return certificateList?.ToList();
        }

        /// <summary>
        /// Get information from certificate
        /// </summary>
        /// <param name="certificateId">The selecting id</param>
        /// <param name="certificateExpandMode">The mode to expand</param>
        /// <returns>The certificate request</returns>
        public ICertificate GetCertificate(int certificateId, CertificateExpandMode certificateExpandMode)
        {
            // Expand mode is not used; the certificate is always read the same way. An unknown id
            // depends on how GetFirst handles an empty table.
            return TrackingMapper.CertificateRowToCertificate(
                Certificate_Factory.GetById(certificateId, Connection).GetFirst());
        }

        /// <summary>
        /// Commencer la mise à jour des certificates
        /// </summary>
        /// <returns>Status du result</returns>
        public bool BeginCreateCertificates()
        {
            // The work table lets a caller wrap several CreateCertificate calls between Begin and
            // End and reuse one table; the result reports whether it was obtained.
            certificateWorkTable = Certificate_Factory.GetEmptyTable(Connection);

            return certificateWorkTable != null;
        }

        /// <summary>
        /// Terminer la mise à jour des certificates
        /// </summary>
        /// <returns>result status</returns>
        public bool EndCreateCertificates()
        {
            // Dropping the table ends the batch; the next CreateCertificate with no batch open
            // builds and drops its own.
            certificateWorkTable = null;

            return true;
        }

        /// <summary>
        /// Create a certificate
        /// </summary>
        /// <param name="certificate">The certificate to create</param>
        /// <returns>The new certificate</returns>
        public ICertificate CreateCertificate(ICertificate certificate)
        {
            if (certificate is null)
            {
                throw new ArgumentNullException(nameof(certificate));
            }

            // Tracks whether this call opened the work table, so it only closes a batch it started
            // itself and leaves a caller's batch open.
            bool isStandAlone = false;

            if (certificateWorkTable is null)
            {
                isStandAlone = BeginCreateCertificates();
            }

            try
            {
                // The row is built against the work table, so it must exist before this point; a false
                // result from BeginCreateCertificates is not checked here.
                Certificate_Row certificateRow = TrackingMapper.CertificateToNewCertificateRow(certificate, certificateWorkTable);

                // A certificate whose number is empty or only whitespace is not added or saved, but it
                // is still mapped and returned, without a database id.
                if (!string.IsNullOrWhiteSpace(certificateRow.CRT_NUMBER.ToTrimNullable()))
                {
                    certificateWorkTable.NewRow(certificateRow);
                    // The whole work table is saved after each row, so inside a batch every call also
                    // saves rows added earlier in the same table.
                    Certificate_Factory.Save(certificateWorkTable, Connection);
                }

                // Mapped after Save so any value written back to the row on save is part of the
                // returned certificate.
                return TrackingMapper.CertificateRowToCertificate(certificateRow);
            }
            finally
            {
                if (isStandAlone)
                {
                    EndCreateCertificates();
                }
            }
        }

        /// <summary>
        /// Update a certificate
        /// </summary>
        /// <param name="certificate">Certificate to update</param>
        /// <returns> the updated certificate</returns>
        public ICertificate UpdateCertificate(ICertificate certificate)
        {
            // The certificate is read again by id and only its first row is changed; a null
            // certificate fails here with a NullReferenceException, not an ArgumentNullException.
            Certificate_Table certificateTable = Certificate_Factory.GetById(certificate.Id, Connection);
            TrackingMapper.CertificateToCertificateRow(certificate, certificateTable.GetFirst());
            Certificate_Factory.Save(certificateTable, Connection);

            // Reads back the row after Save, so the result holds what was stored.
            return TrackingMapper.CertificateRowToCertificate(certificateTable.GetFirst());
        }

        /// <summary>
        /// Suppression des certificates en fonction des ids
        /// </summary>
        /// <param name="crtIds">liste des ids des certificat à supprimer</param>
        /// <returns>NB lignes supprimées</returns>
        public int DeleteCertificates(HashSet<int> crtIds)
        {
            int returnCount = 0;
            // The delete count is only returned after Commit; if the delete throws, leaving the
            // using block without Commit discards the work.
            using (var transactionManager = new DbTransactionManager(Connection))
            {
                returnCount = Certificate_Factory.DeleteByIds(crtIds, Connection);

                transactionManager.Commit();
            }

            return returnCount;
        }

        /// <summary>
        /// Retourne l'id de la société associé au certificat
        /// </summary>
        /// <param name="crtId">id du certificat</param>
        /// <returns>id de la société associé au certificat</returns>
        public int GetCertificateCompanyId(int crtId)
        {
            return Certificate_Factory.GetCertificateCpyId(crtId, Connection);
        }

        /// <summary>
        /// Retourne la liste des certificat associé aux numero de certificat passés en paramètre
        /// </summary>
        /// <param name="numbers">liste des numéro de certificat</param>
        /// <returns>liste des certificat</returns>
        public List<ICertificate> GetCertificatesByNumberAndSupplierId(HashSet<(string number, int supplierId)> numbers)
        {
            // Lookup uses number and supplier together, so one certificate number can exist for
            // several suppliers.
            return TrackingMapper.CertificateTableToCertificateList(
                Certificate_Factory.GetByNumberAndSupplierId(numbers, Connection));
        }

        /// <summary>
        /// Retourne la liste des certificat ainsi que le nombre de tracking associé à chaque certificats
        /// </summary>
        /// <param name="crtIds">liste des certificats</param>
        /// <returns>liste de certificat ainsi que le nb de tracking associé</returns>
        public List<ICertificate> GetCertificateWithNbTrackings(HashSet<int> crtIds)
        {
            return TrackingMapper.CertificateTableToCertificateList(
                Certificate_Factory.GetWithNbTrackings(crtIds, Connection));
        }

        /// <summary>
        /// Retourne la liste des certificat associé aux id passé en paramètre
        /// </summary>
        /// <param name="crtIds">id des cerificats recherchés</param>
        /// <returns>liste des certificats associés aux id recherchées</returns>
        public List<ICertificate> GetCertificatesByIds(HashSet<int> crtIds)
        {
            return TrackingMapper.CertificateTableToCertificateList(
                Certificate_Factory.GetByIds(crtIds, Connection));
        }

        /// <summary>
        /// Update liste of tracking
        /// </summary>
        /// <param name="trackings">Liste of tracking request</param>
        /// <returns>The liste of tracking updated</returns>
        public List<ITracking> UpdateTrackings(List<ITracking> trackings)
        {
            // A null list is rejected, but an empty list is valid: nothing is opened and the
            // method returns null.
            if (trackings is null)
            {
                throw new ArgumentNullException(nameof(trackings));
            }

            // Stays null when the list is empty or when no row actually changed, so callers must
            // handle a null result.
            List<ITracking> resultTrackingList = null;
            try
            {
                if (trackings.Count > 0)
                {
                    // Reading, mapping and saving happen in one transaction, so either every
                    // tracking is updated or none is.
                    using (var transactionManager = new DbTransactionManager(Connection))
                    {
                        // Duplicate ids in the input collapse in the set, so each row is read once
                        // even if it is requested twice.
                        Tracking_Table table1 = Tracking_Factory.GetByIds(
                            new HashSet<int>(
                                trackings.Select(
                                    track => track.Id)), Connection);

                        // Not one of the ids exists. The thrown type is ArgumentNullException, and
                        // it names the local table, not a parameter.
                        if (table1 is null || table1.Count == 0)
                        {
                            throw new ArgumentNullException(nameof(table1));
                        }

                        // The cast to the concrete Tracking class throws InvalidCastException for
                        // any other ITracking implementation.
                        foreach (Jalvavel.Logic.Objects.Stock.Tracking tracking1 in trackings)
                        {
                            // Every requested id must exist; one missing row aborts the loop
                            // before Save, so the transaction is rolled back.
                            Tracking_Row row = table1.FindPrimaryKey(tracking1.Id);

                            if (row != null)
                            {
                                TrackingMapper.TrackingToTrackingRow(tracking1, row);
                            }
                            else
                            {
                                throw new ArgumentNullException(nameof(row));
                            }
                        }

                        // Saving and mapping only happen when the mapping changed at least one
                        // field; otherwise the commit has nothing to write.
                        if (table1.PendingChanges)
                        {
                            Tracking_Factory.Save(table1, Connection);
                            resultTrackingList = TrackingMapper.TrackingTableToTrackingList(table1).ToList();
                        }

                        transactionManager.Commit();
                    }
                }
            }
            catch (SP_SQLDatabaseException sp_SQLDatabaseException)
            {
                // Only a wrapped SqlException is inspected; any other failure is rethrown as it
                // came.
                if (sp_SQLDatabaseException.BaseException != null && sp_SQLDatabaseException.BaseException is SqlException)
                {
                    SqlException innerException = (SqlException)sp_SQLDatabaseException.BaseException;

                    switch (innerException.Number)
                    {
                        // 2627 is the SQL Server error for a violated primary key or unique
                        // constraint. It becomes a business error with the duplicate-entries code
                        // and keeps the original message and detail.
                        case 2627:
                            throw new LogicException(ErrorCode.SP_DUPLICATE_ENTRIES, sp_SQLDatabaseException.Message,
                                sp_SQLDatabaseException.MessageDetail, innerException);
                    }
                }
                // Every other SQL error number is rethrown with its original stack trace.
                throw;
            }

            return resultTrackingList;
        }

        /// <summary>
        /// Suppression des stocks articles en fonction des ids
        /// </summary>
        /// <param name="trkIds">liste des id des stocks articles à supprimer</param>
        /// <returns>NB lignes supprimées</returns>
        public int DeleteTrackings(HashSet<int> trkIds)
        {
            int returnCount = 0;
            // Same pattern as the other deletes: the count is only returned once the transaction
            // is committed.
            using (var transactionManager = new DbTransactionManager(Connection))
            {
                returnCount = Tracking_Factory.DeleteByIds(trkIds, Connection);

                transactionManager.Commit();
            }

            return returnCount;
        }

        /// <summary>
        /// Get Tracking from id
        /// </summary>
        /// <param name="trkId">The id request</param>
        /// <returns>The tracking</returns>
        public ITracking GetTracking(int trkId)
        {
            return TrackingMapper.TrackingRowToTracking(
                Tracking_Factory.GetById(trkId, Connection).GetFirst());
        }

        /// <summary>
        /// Get Liste Tracking from liste ids
        /// </summary>
        /// <param name="crtIds">The liste id request</param>
        /// <returns>The tracking liste</returns>
        public List<ITracking> GetTrackingsByCertificateIds(HashSet<int> crtIds)
        {
            return TrackingMapper.TrackingTableToTrackingList(
                Tracking_Factory.GetByCertificateIds(crtIds, Connection));
        }

        /// <summary>
        /// Récupération des trackings liés à des certificats non renseignés
        /// </summary>
        /// <param name="ordId">Id de la commande sur lequel on controle les certificats</param>
        /// <returns>Liste de trackings</returns>
        public List<ITracking> GetNotCertifiedTrackings(int ordId)
        {
            StockArticle_Table stockArticleTable = null;

            Tracking_Table trackingTable = Tracking_Factory.GetNotCertifiedByOrderId(ordId, Connection);

            // si lr résultat est positif, et qu'il y a des lignes avec un stock article, on récupère les stocks articles liés
            if (trackingTable != null && trackingTable.Count > 0)
            {
                // Only trackings with a positive stack article id are kept; a null or missing
                // value becomes 0 and is skipped, and duplicates collapse in the set.
                var stockArticleIds = new HashSet<int>(trackingTable
                    .Where(trk => trk.STA_ID.ToInt32(0) > 0)
                    .Select(trk => trk.STA_ID.ToInt32(0)));

                // Skips the query when no tracking has a stack article, so the mapper gets a null
                // table.
                if (stockArticleIds.Count > 0)
                {
                    stockArticleTable = StockArticle_Factory.GetByIds(stockArticleIds, Connection);
                }
            }

            // The second argument is passed as null; the stack article table may also be null when
            // nothing matched.
            List<ITracking> trackingList = TrackingMapper.TrackingTableToTrackingList(trackingTable, null, stockArticleTable);

            if (trackingList is null)
                return new List<ITracking>();

            return trackingList;
        }

        /// <summary>
        /// Liste des TrackingExtended avec les filtres en paramètres
        /// </summary>
        /// <param name="trackingListFilter">Objet contenant les filtres de recherche</param>
        /// <returns>Liste des trackings</returns>
        public List<ITracking> GetTrackings(ITrackingListFilter trackingListFilter)
        {
            Tracking_Table trkTable = null;

            // A positive tracking id overrides every other filter value.
            if (trackingListFilter.TrackingId > 0)
            {
                trkTable = Tracking_Factory.GetById(trackingListFilter.TrackingId, Connection);
            }
            else
            {
                // -1 is the "not set" value for profile, material and product. Treatment, length
                // and width alone do not send a query to GetByFilters; a filter with only those
                // set lists by company, or everything.
                if (trackingListFilter.ProfileId == -1 && trackingListFilter.MaterialId == -1 && trackingListFilter.ProductId == -1)
                {
                    if (trackingListFilter.CompanyId > 0)
                    {
                        trkTable = Tracking_Factory.GetByCompanyId(trackingListFilter.CompanyId, Connection);
                    }
                    else
                    {
                        // No company and no main filter set: every tracking is read, with no
                        // limit.
                        trkTable = Tracking_Factory.GetAll(Connection);
                    }
                }
                else
                {
                    // At least one of profile, material or product is set; the other values, -1
                    // included, are passed through to the factory as they are.
                    trkTable = Tracking_Factory.GetByFilters(
                        trackingListFilter.CompanyId,
                        trackingListFilter.ProfileId,
                        trackingListFilter.MaterialId,
                        trackingListFilter.TreatmentId,
                        trackingListFilter.ProductId,
                        trackingListFilter.Length,
                        trackingListFilter.Width,
                        Connection);
                }
            }

            List<ITracking> trackingList = TrackingMapper.TrackingTableToTrackingList(trkTable);

            // The mapper can return null; callers always get a list.
            if (trackingList is null)
                return new List<ITracking>();

            return trackingList;
        }

        /// <summary>
        /// Retourner la liste des tracking avec les information s'il est en stocke ou en manutention
        /// </summary>
        /// <param name="trackingIdList">Liste des id des tracking</param>
        /// <returns>Liste des tracking</returns>
        public List<ITracking> GetTrackingsWithLocation(HashSet<int> trackingIdList)
        {
            List<ITracking> trackingList = TrackingMapper.TrackingTableToTrackingList(Tracking_Factory.GetTrackingsWithLocation(trackingIdList, Connection));

            if (trackingList is null)
                return new List<ITracking>();

            return trackingList;
        }

        /// <summary>
        /// Return tracking list with next location and tmvt
        /// </summary>
        /// <param name="trackingIdList">Liste des id des tracking</param>
        /// <returns>Liste des tracking</returns>
        public List<ITracking> GetTrackingsWithLocationAndMovement(HashSet<int> trackingIdList)
        {
            List<ITracking> trackingList = TrackingMapper.TrackingTableToTrackingList(Tracking_Factory.GetTrackingsWithLocationAndMovement(trackingIdList, Connection));

            if (trackingList is null)
                return new List<ITracking>();

            return trackingList;
        }

        /// <summary>
        /// Get tracking by name
        /// </summary>
        /// <param name="cpyId">Id de la société</param>
        /// <param name="name">le nom du tracking</param>
        /// <returns>Un tracking</returns>
        public ITracking GetTrackingByName(int cpyId, string name)
        {
            return TrackingMapper.TrackingRowToTracking(Tracking_Factory.GetByTrackingName(cpyId, name, Connection));
        }

        /// <summary>
        /// Liste des trackings en fonction de la liste d'Ids passé en paramètres
        /// </summary>
        /// <param name="trkIds">Hashet d'ids de tracking</param>
        /// <returns>Liste de trackings</returns>
        public List<ITracking> GetTrackingsByIds(HashSet<int> trkIds)
        {
            Tracking_Table trkTable = null;

            // An empty set skips the query, so the mapper gets null; what that gives back depends
            // on the mapper, unlike the methods above which force an empty list. A null set throws
            // here.
            if (trkIds.Count > 0)
            {
                trkTable = Tracking_Factory.GetByIds(trkIds, Connection);
            }

            return TrackingMapper.TrackingTableToTrackingList(trkTable);
        }

        /// <summary>
        /// Liste des trackings en fonction d'une liste de numero de tracking et un id de societe
        /// </summary>
        /// <param name="cpyId">Id de la société propriétaire</param>
        /// <param name="trkNumbers">Liste des numero de trackings</param>
        /// <returns>Liste des trackings</returns>
        public List<ITracking> GetTrackingsByNumbers(int cpyId, HashSet<string> trkNumbers)
        {
            Tracking_Table trkTable = null;

            // Same as above: with no numbers there is no query and a null table is mapped.
            if (trkNumbers.Count > 0)
            {
                trkTable = Tracking_Factory.GetByNumbers(cpyId, trkNumbers, Connection);
            }

            return TrackingMapper.TrackingTableToTrackingList(trkTable);
        }

        /// <summary>
        /// Recuperation des trackings disponibles
        /// </summary>
        /// <param name="trackingListFilter">Object contenant les critères pour le filtre</param>
        /// <returns>La liste des trackings demandée</returns>
        public List<ITracking> GetAvailableTrackings(ITrackingListFilter trackingListFilter)
        {
            return TrackingMapper.TrackingTableToTrackingList(Tracking_Factory.GetAvailableTrackings(trackingListFilter, Connection));
        }

        /// <summary>
        /// Get tracking list for manual barcode process
        /// </summary>
        /// <param name="trackingListFilter">Filter set by the system</param>
        /// <returns>Liste of tracking</returns>
        public List<ITracking> GetAvailableTrackingsForManualBar(ITrackingListFilter trackingListFilter)
        {
            return TrackingMapper.TrackingTableToTrackingList(Tracking_Factory.GetAvailableTrackingsForManualBar(trackingListFilter, Connection));
        }

        /// <summary>
        /// Création des trackings
        /// </summary>
        /// <param name="trackings">Liste des trackings a créer</param>
        public void CreateTrackings(List<ITracking> trackings)
        {
            if (trackings is null)
            {
                throw new ArgumentNullException(nameof(trackings));
            }

            // The rows are saved in one transaction, so an error on any tracking leaves none of
            // them created.
            using (var transactionManager = new DbTransactionManager(Connection))
            {
                // A new work table each time, stored in the field, so rows from an earlier call
                // are never saved again.
                trackingWorkTable = Tracking_Factory.GetEmptyTable(Connection);

                foreach (var tracking in trackings)
                {
                    Tracking_Row newTrackingRow = TrackingMapper.TrackingToNewTrackingRow(tracking, trackingWorkTable);

                    trackingWorkTable.NewRow(newTrackingRow);
                }

                Tracking_Factory.Save(trackingWorkTable, Connection);

                // The mapped list is thrown away; created trackings are not returned to the
                // caller.
                TrackingMapper.TrackingTableToTrackingList(trackingWorkTable);

                transactionManager.Commit();
            }
        }

        /// <summary>
        /// Retourner la liste des trackings en fonction d'une liste d'ids de ligne de bl
        /// </summary>
        /// <param name="dldIds">liste d'ids de ligne de bl</param>
        /// <returns>liste des trackings associé a la ligne du bl</returns>
        public List<ITracking> GetTrackingsByDeliveryDetailIds(HashSet<int> dldIds)
        {
            Tracking_Table table = Tracking_Factory.GetByDeliveryDetailIds(dldIds, Connection);

            // Unlike the methods that check for null, a null table from the factory throws here.
            return table.Select(row => TrackingMapper.TrackingRowToTracking(row)).ToList();
        }

        /// <summary>
        /// Suppression de la référence du certificat des trackings associés
        /// </summary>
        /// <param name="crtId">Id du certificat</param>
        public void DeleteCertificateReference(int crtId)
        {
            using (var transactionManager = new DbTransactionManager(Connection))
            {
                // Clears the certificate link on the trackings and leaves the trackings themselves
                // in place.
                Tracking_Factory.DeleteCertificateReference(crtId, Connection);

                transactionManager.Commit();
            }
        }

        /// <summary>
        /// Retourer la liste des trackings liés à des nomenclatures d'usinage
        /// </summary>
        /// <param name="trkIds">liste des ids des trackings a tester</param>
        /// <returns>liste des trackings liés à une nomenclature d'usinage</returns>
        public List<ITracking> GetIsLinkedToNST(HashSet<int> trkIds)
        {
            return TrackingMapper.TrackingTableToTrackingList(Tracking_Factory.GetIsLinkedToNST(trkIds, Connection));
        }

        /// <summary>
        /// Retourner la liste des trackings en fonction d'une liste d'ids de commande
        /// </summary>
        /// <param name="ordIds">liste d'ids de commande</param>
        /// <returns>liste des trackings associés aux ids de commande</returns>
        public List<ITracking> GetTrackingByOrderIds(HashSet<int> ordIds)
        {
            Tracking_Table table = Tracking_Factory.GetByOrderIds(ordIds, Connection);

            // As above, a null table throws rather than giving an empty list.
            return table.Select(row => TrackingMapper.TrackingRowToTracking(row)).ToList();
        }

        /// <summary>
        /// Retourner le prochain numero de tracking disponible
        /// </summary>
        /// <param name="cpyId">id de la copmany principale</param>
        /// <param name="year">année du nombre d'incrémentation        </param>
        /// <param name="month">mois du nb incrémentation</param>
        /// <returns>prochain numero de traking disponible</returns>
        public int GetNextTrackingNumber(int cpyId, int? year, int? month)
        {
            // The year and month may be null; how the number is scoped then depends on the
            // factory.
            return Tracking_Factory.GetNextTrackingNumber(cpyId, year, month, Connection);
        }

        /// <summary>
        /// Récup les derniers index des trackings d'origine pour les récupérations
        /// </summary>
        /// <param name="companyId">Id de la company</param>
        /// <param name="originTrackingNumberList">Liste des numero de trackings dont il faut récupérer leur dernier index</param>
        /// <returns>dictionnaire</returns>
        public Dictionary<string, int?> GetLastTrackingIndexForScrapReintegration(int companyId, HashSet<string> originTrackingNumberList)
        {
            Tracking_Table lastTrackingIndexList = Tracking_Factory.GetLastTrackingIndexForScrapReintegration(companyId, originTrackingNumberList, Connection);
            var trkIndicesDico = new Dictionary<string, int?>();

            if (lastTrackingIndexList != null)
            {
                // Each row holds a tracking name and an index read from TRK_ID, keyed by the
                // trimmed name.
                if (lastTrackingIndexList.Any())
                {
                    foreach (Tracking_Row row in lastTrackingIndexList)
                    {
                        string trkValue = row.TRK_NAM.ToTrim();
                        int? key = row.TRK_ID.ToInt32Nullable();
                        // Add throws ArgumentException if two rows give the same trimmed name, so
                        // the query must return one row per name.
                        trkIndicesDico.Add(trkValue, key);
                    }
                }
            }

            return trkIndicesDico;
        }

        /// <summary>
        /// Creation en SQL d'une nouvelle origine de tracking
        /// </summary>
        /// <param name="trackingOrigin">Ligne de tracking origine</param>
        /// <returns>Ligne de tracking origine créé</returns>
        public ITrackingOrigin CreateTrackingOrigin(ITrackingOrigin trackingOrigin)
        {
            if (trackingOrigin is null)
            {
                throw new ArgumentNullException(nameof(trackingOrigin));
            }

            TrackingOrigin_Row newTrackingOriginRow = null;
            // A fresh table each call, with no batch mode and no transaction, unlike certificates
            // and heats.
            TrackingOrigin_Table trackingOriginTable = TrackingOrigin_Factory.GetEmptyTable(Connection);

            newTrackingOriginRow = TrackingMapper.TrackingOriginToNewTrackingOriginRow(trackingOrigin, trackingOriginTable);
            trackingOriginTable.NewRow(newTrackingOriginRow);

            TrackingOrigin_Factory.Save(trackingOriginTable, Connection);

            // GetFirst is the row just added, since the table started empty.
            return TrackingMapper.TrackingOriginRowToTrackingOrigin(trackingOriginTable.GetFirst());
        }

        /// <summary>
        /// Suppression de la table tracking origine en fonction des ids traking passé en paramètre
        /// </summary>
        /// <param name="trkIds">Id tracking inarike supprimer</param>
        /// <returns>Le nombre de ligne supprimer</returns>
        public int DeleteTrackingOriginByTrackingIds(HashSet<int> trkIds)
        {
            int returnCount = 0;
            using (var transactionManager = new DbTransactionManager(Connection))
            {
                returnCount = TrackingOrigin_Factory.DeleteByTrackingIds(trkIds, Connection);

                transactionManager.Commit();
            }

            return returnCount;
        }

        /// <summary>
        /// Commencer la création des heats
        /// </summary>
        /// <returns>True si géré</returns>
        public bool BeginCreateHeats()
        {
            // Same batch pattern as certificates: Begin/End around several CreateHeat calls share
            // one work table.
            heatWorkTable = Heat_Factory.GetEmptyTable(Connection);

            return heatWorkTable != null;
        }

        /// <summary>
        /// Terminer la création des heats
        /// </summary>
        /// <returns>True si géré</returns>
        public bool EndCreateHeats()
        {
            heatWorkTable = null;

            return true;
        }

        /// <summary>
        /// Création d'un heat
        /// </summary>
        /// <param name="heat">Heat à créer</param>
        /// <returns>Le heat créé</returns>
        public IHeat CreateHeat(IHeat heat)
        {
            if (heat is null)
            {
                throw new ArgumentNullException(nameof(heat));
            }

            bool isStandAlone = false;

            // Opened here only when no batch is active; isStandAlone then makes this call close
            // it.
            if (heatWorkTable is null)
            {
                isStandAlone = BeginCreateHeats();
            }

            try
            {
                Heat_Row heatRow = TrackingMapper.HeatToNewHeatRow(heat, heatWorkTable);

                // Unlike certificates, no field is checked: every heat is added and saved.
                heatWorkTable.NewRow(heatRow);
                // Saves the whole work table, so in a batch the rows added earlier are saved again
                // along with this one.
                Heat_Factory.Save(heatWorkTable, Connection);

                return TrackingMapper.HeatRowToHeat(heatRow);
            }
            finally
            {
                if (isStandAlone)
                {
                    EndCreateHeats();
                }
            }
        }

        /// <summary>
        /// Suppression de la table heat en fonction des ids traking passé en paramètre
        /// </summary>
        /// <param name="trkIds">Id tracking dont il faut les heat</param>
        /// <returns>Le nombre de ligne supprimer</returns>
        public int DeleteHeatByTrackingIds(HashSet<int> trkIds)
        {
            int returnCount = 0;
            using (var transactionManager = new DbTransactionManager(Connection))
            {
                returnCount = Heat_Factory.DeleteByTrackingIds(trkIds, Connection);

                transactionManager.Commit();
            }

            return returnCount;
        }

        /// <summary>
        /// Suppression de la table heat en fonction des ids de certificat passé en paramètre
        /// </summary>
        /// <param name="crtIds">Id tracking dont il faut les heat</param>
        /// <returns>Le nombre de ligne supprimer</returns>
        public int DeleteHeatsByCertificateIds(HashSet<int> crtIds)
        {
            int returnCount = 0;
            using (var transactionManager = new DbTransactionManager(Connection))
            {
                // Heats are deleted by certificate id in their own transaction; trackings and
                // certificates are not touched.
                returnCount = Heat_Factory.DeleteByCertificateIds(crtIds, Connection);

                transactionManager.Commit();
            }

            return returnCount;
        }

        /// <summary>
        /// Récupération des heat en fonction d'une liste de tracking
        /// </summary>
        /// <param name="trkIds">Liste des id des trackings pour lequels on souhaite récupérer les heats</param>
        /// <returns>Liste des heats</returns>
        public List<IHeat> GetHeatByTrkIds(HashSet<int> trkIds)
        {
            return TrackingMapper.HeatRowsToHeatList(Heat_Factory.GetByTrkIds(trkIds, Connection));
        }
    }
}
