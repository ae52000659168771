/*
 * Provides create, read, update and delete access to stock articles. IStockArticle objects are
 * converted to and from StockArticle_Row and StockArticle_Table through StockArticleMapper, and
 * queries go to StockArticle_Factory, mostly over the Connection inherited from ProviderBase.
 * ManageStockArticles saves a stock article manager and an optional storage threshold manager
 * together. When thresholds are involved, both saves share one DbTransactionManager, which is
 * committed only after every save has returned.
 */
using NormeLin.Base.Material;
using NormeLin.Base.Painting;
using NormeLin.Base.Providers.Mappers.Base;
using NormeLin.Base.Providers.Mappers.Stock;
using NormeLin.Base.Stock;
using NormeLin.Base.StockArticle;
using NormeLin.Base.Treatment;
using NormeLin.Base.Unit;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Providers;
using Jalvavel.Logic.Objects.Providers.Stock;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Base.Providers.Stock
{
    internal class StockArticleProvider : ProviderBase, IStockArticleProvider
    {
        #region Constructors

        public StockArticleProvider(IDbParams dbParams) : base(dbParams)
        {

        }

        #endregion

        #region Methods

        #region ManageStockArticles

        /// <summary>
        /// Returns the stock article save result first and the storage threshold save result
        /// second. The second result stays null when no threshold manager is passed, or when
        /// thresholds are only saved within the deletion branch.
        /// </summary>
        public (IManagerResult, IManagerResult) ManageStockArticles(
            IStockArticleManager stockArticleManager,
            IStorageThresholdManager storageThresholdManager = null)
        {
            if (stockArticleManager == null)
                throw new ArgumentNullException(nameof(stockArticleManager));

            IManagerResult stockArticleManagerResult = null;
            IManagerResult storageThresholdManagerResult = null;

            IDbTransactionManager transaction = null;

            IGenericCrudManager genericStockArticleManager;
            IGenericCrudManager genericStorageThresholdManager = null;

            // A transaction is opened only when thresholds are managed too. With a stock article
            // manager alone, its Save receives a null transaction.
            if (storageThresholdManager != null)
            {
                transaction = new DbTransactionManager(Connection);

                genericStorageThresholdManager = GenericCrudManagerHelper
                    .GetGenericCrudManager(storageThresholdManager, Connection);
            }

            try
            {
            genericStockArticleManager = GenericCrudManagerHelper
                .GetGenericCrudManager(stockArticleManager, Connection);

            bool itemsDeleted = false;

            if (storageThresholdManager != null)
            {
                #region Delete storagethresholds

                // This branch runs only when both managers have deletions pending. Thresholds are
                // saved before articles, so rows that point to an article through StockArticleId
                // are handled ahead of that article. If only one manager has deletions, control
                // falls through to the ordinary save below.
                if(ManagerHelper.HasItemsToDelete<int, IStorageThresholdSave, IStorageThresholdSaveKeyList>(storageThresholdManager)
                    && ManagerHelper.HasItemsToDelete<int, IStockArticle, IStockArticleKeyList>(stockArticleManager))
                {
                    storageThresholdManagerResult = genericStorageThresholdManager.Save(transaction);
                    stockArticleManagerResult = genericStockArticleManager.Save(transaction);
                    itemsDeleted = true;
                }

                #endregion
            }

            // Articles are saved before thresholds here, so a newly created article already
            // carries its Id when that Id is copied into the new thresholds.
            if (!itemsDeleted)
            {
                stockArticleManagerResult = genericStockArticleManager.Save(transaction);

                // Both values are non-null exactly when a threshold manager was passed, because
                // both are assigned in the same block above.
                if (transaction != null && genericStorageThresholdManager != null)
                {
                    // Every threshold to create is linked to the first article in ToCreateList.
                    // For example, if the first created article receives Id 42, two new thresholds
                    // both get StockArticleId 42, even if more articles were created. When either
                    // create list is null or empty, thresholds keep the StockArticleId they
                    // already had.
                    if (stockArticleManager.ToCreateList?.Any() == true && storageThresholdManager.ToCreateList?.Any() == true)
                    {
                        foreach (var storageThreshold in storageThresholdManager.ToCreateList)
                        {
                            storageThreshold.StockArticleId = stockArticleManager.ToCreateList.First().Id;
                        }
                    }

                    storageThresholdManagerResult = genericStorageThresholdManager.Save(transaction);
                }
            }
            }
            catch
            {
                // On any failure, the transaction is disposed without Commit and the original
                // exception is rethrown, so no partial save is committed.
                transaction?.Dispose();
                throw;
            }
            
            // Commit is reached only if every Save above returned without throwing. An exception
            // skips this block; the catch above disposes the transaction without committing it.
            if (transaction != null)
            {
                // The using block disposes the transaction once Commit returns, or if Commit
                // throws.
                using (transaction)
                {
                    transaction.Commit();
                }
            }

            return (stockArticleManagerResult, storageThresholdManagerResult);
        }

        #endregion

        #region CreateStockArticle

        /// <summary>
        /// Validates the article, then maps it into a fresh row of an empty table and saves that
        /// table. The result is read back from the first row, so fields set during the save come
        /// from the table.
        /// </summary>
        public IStockArticle CreateStockArticle(IStockArticle stockArticle)
        {
            if (stockArticle == null)
                throw new ArgumentNullException(nameof(stockArticle));

            // An article whose type resolves to Undefined is rejected before anything is written.
            if (stockArticle.GetStockArticleType() == StockArticleType.Undefined)
                throw new ArgumentOutOfRangeException(nameof(stockArticle));

            StockArticle_Table stockArticleTable = StockArticle_Factory.GetEmptyTable(Connection);

            var stockArticleRow = new StockArticle_Row(stockArticleTable.GetTable());

            StockArticleMapper.ToStockArticleRow(stockArticle, stockArticleRow);

            stockArticleTable.NewRow(stockArticleRow);
            StockArticle_Factory.Save(stockArticleTable, Connection);

            IStockArticle createdStockArticle = StockArticleMapper.StockArticleRowToStockArticle(stockArticleTable.GetFirst());
            // The returned object takes Profile, Material, Treatment and ValuationUnit from the
            // input article rather than from the saved row.
            createdStockArticle.Profile = stockArticle.Profile;
            createdStockArticle.Material = stockArticle.Material;
            createdStockArticle.Treatment = stockArticle.Treatment;
            createdStockArticle.ValuationUnit = stockArticle.ValuationUnit;

            return createdStockArticle;
        }

        #endregion

        #region UpdateStockArticle

        /// <summary>
        /// Loads the existing row by Id, overwrites it through the mapper and saves it. The
        /// returned article is rebuilt from the saved row.
        /// </summary>
        public IStockArticle UpdateStockArticle(IStockArticle stockArticle)
        {
            if (stockArticle == null)
                throw new ArgumentNullException(nameof(stockArticle));

            if (stockArticle.GetStockArticleType() == StockArticleType.Undefined)
                throw new ArgumentOutOfRangeException(nameof(stockArticle));

            StockArticle_Table stockArticleTable = StockArticle_Factory.GetById(stockArticle.Id, Connection);

            // When no row matches the Id, nothing is saved and an InvalidOperationException is
            // thrown with the parameter name as its message.
            if(stockArticleTable.Count > 0)
            {
                var stockArticleRow = stockArticleTable[0];

                StockArticleMapper.ToStockArticleRow(stockArticle, stockArticleRow);
                StockArticle_Factory.Save(stockArticleTable, Connection);

                return StockArticleMapper.StockArticleRowToStockArticle(stockArticleTable.GetFirst());
            }
            else
            {
                throw new InvalidOperationException(nameof(stockArticle));
            }
        }

        #endregion

        #region DeleteStockArticle

        /// <summary>
        /// Returns the int produced by DeleteById unchanged.
        /// </summary>
        public int DeleteStockArticle(int stockArticleId)
        {
            return StockArticle_Factory.DeleteById(stockArticleId, null);
        }

        #endregion

        #region GetStockArticle

        /// <summary>
        /// Maps the first row returned by GetById; the result depends on how the mapper handles a
        /// lookup that finds no row.
        /// </summary>
        public IStockArticle GetStockArticle(int stockArticleId)
        {
            return StockArticleMapper
                .StockArticleRowToStockArticle(StockArticle_Factory
                    .GetById(stockArticleId, Connection)
                    .GetFirst());
        }

        /// <summary>
        /// Each null filter is forwarded unchanged to the factory, which decides how a null filter
        /// is applied. withValuationUnit defaults to false.
        /// </summary>
        public IStockArticle GetStockArticle(
            int? profileId, 
            int? materialId,
            int? treatmentId,
            int? paintingId,
            int? productId,
            int? partId,
            bool withValuationUnit = false)
        {
            var stockArticle = StockArticle_Factory.GetStockArticle(
                profileId,
                materialId,
                treatmentId,
                paintingId,
                productId,
                partId,
                withValuationUnit,
                Connection
            );

            // The null-conditional operator means a null table from the factory reaches the mapper
            // as a null row.
            return StockArticleMapper.StockArticleRowToStockArticle(stockArticle?.GetFirst());
        }

        #endregion

        #region GetStockArticles

        /// <summary>
        /// All filters and flags are forwarded unchanged. companyId defaults to -1 when the caller
        /// does not give one.
        /// </summary>
        public List<IStockArticle> GetStockArticles(
            int? profileId,
            int? materialId,
            int? treatmentId,
            int? paintingId,
            int? productId,
            bool withEquivalentProfile,
            bool onlyProfiles,
            bool onlyProducts,
            string profileCategory,
            int? functionalFamilyId,
            int companyId = -1)
        {
            return StockArticleMapper.StockArticleTableToStockArticleList(StockArticle_Factory.GetStockArticles(
                profileId,
                materialId,
                treatmentId,
                paintingId,
                productId,
                withEquivalentProfile,
                onlyProfiles,
                onlyProducts,
                profileCategory,
                functionalFamilyId,
                companyId,
                Connection
            ));
        }

        /// <summary>
        /// Loads the articles whose Ids are in the set and maps the whole table to a list.
        /// </summary>
        public List<IStockArticle> GetStockArticles(HashSet<int> stockArticleIds, bool withEqualityProfile)
        {
            return StockArticleMapper.StockArticleTableToStockArticleList(StockArticle_Factory.GetByIds(stockArticleIds, withEqualityProfile, Connection));
        }

        #endregion

        #region GetWeight

        /// <summary>
        /// Forwards the weight calculation unchanged, along with the provider's Connection.
        /// partWeight defaults to 0 and exactPlateWeight defaults to false.
        /// </summary>
        public double GetStockArticleWeight(double quantity, int? profileId, int? materialId, 
            int? productId, int? partId, double? length, double? width, double partWeight = 0,
            bool exactPlateWeight = false)
        {
            return StockArticle_Factory.GetWeight(quantity, profileId, materialId, 
                productId, partId, length, width, partWeight, exactPlateWeight, Connection);
        }

        #endregion
        
        #region GetStockArticleValuationUnit

        /// <summary>
        /// Every key defaults to -1, and all seven keys are forwarded as given. The returned
        /// StockArticle carries only Id and ValuationUnit.
        /// </summary>
        public IStockArticle GetStockArticleValuationUnit(
            int stockArticleId = -1,
            int profileId = -1,
            int materialId = -1,
            int treatmentId = -1,
            int paintingId = -1,
            int productId = -1, 
            int catalogPartId = -1)
        {
            var (idStA, valuationUnitRow) = StockArticle_Factory.GetStockArticleValuationUnit(stockArticleId, profileId, materialId,
                treatmentId, paintingId, productId, catalogPartId, Connection);

            // When the factory returns no article Id, Id falls back to default(int), which is 0.
            // For example, idStA null gives Id 0, with the valuation unit still mapped from
            // valuationUnitRow.
            return new Jalvavel.Logic.Objects.Stock.StockArticle
            {
                Id = idStA ?? default,
                ValuationUnit = UnitMapper.UnitRowToUnit(valuationUnitRow)
            };
        }

        #endregion

        #region GetStockArticleIsUsed

        /// <summary>
        /// Returns the StockArticleUsedTypes value from the factory as is.
        /// </summary>
        public StockArticleUsedTypes GetStockArticleIsUsed(int stockArticleId)
        {
            return StockArticle_Factory.GetStockArticleIsUsed(stockArticleId: stockArticleId, cnxObject: Connection);
        }

        #endregion

        #region GetProfileMaterialCombinationsForStock

        /// <summary>
        /// Maps every row of the factory's profile and material combinations into stock articles.
        /// </summary>
        public List<IStockArticle> GetProfileMaterialCombinationsForStock()
        {
            return StockArticleMapper
                .StockArticleTableToStockArticleList(
                    StockArticle_Factory.GetProfileMaterialCombinationsForStock(cnxObject: Connection));
        }

        #endregion

        #region CheckExistStockArticles

        /// <summary>
        /// Passes the key set to the factory and returns its key-to-int dictionary unchanged.
        /// </summary>
        public Dictionary<string, int> CheckExistStockArticles(HashSet<string> stockArticleKeys)
        {
            return StockArticle_Factory.CheckExistStockArticles(stockArticleKeys, Connection);
        }

        #endregion

        #endregion
    }
}
