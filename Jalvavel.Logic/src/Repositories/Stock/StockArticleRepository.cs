/*
 * Exposes creation, update, deletion and lookup of stock articles, along with weight calculation,
 * valuation-unit lookup, usage checks and existence checks, by handing each call to an
 * IStockArticleProvider. Every public method except Dispose forwards its arguments unchanged,
 * defaults included, and returns the provider's result as is. The matching, weight and storage
 * rules therefore live in the provider. Besides the providers taken in the constructor, the only
 * state is the disposal flag, which no other method reads.
 */
namespace Jalvavel.Logic.Repositories.Stock
{
    using System;
    using System.Collections.Generic;

    using Jalvavel.Logic.Objects.Providers.Base;
    using Jalvavel.Logic.Objects.Providers.ProjectManager;
    using Jalvavel.Logic.Objects.Providers.Stock;
    using Jalvavel.Logic.Objects.Stock;
    using ZalneBex.Enums.Stock;
    using Jalvavel.Logic.Objects;
    using ValvoNia.Base.Enums;

    class StockArticleRepository : RepositoryBase, IStockArticleRepository, IDisposable
    {
        #region IDisposable Support

        /// <summary>
        /// Other methods never check this flag, so calls made after Dispose still reach the
        /// provider.
        /// </summary>
        private bool disposedValue = false; // Pour détecter les appels redondants

        /// <summary>
        /// disposing is not read and no resource is freed here. The method only sets the flag the
        /// first time it runs.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // Ce code est ajouté pour implémenter correctement le modèle supprimable.
        public void Dispose()
        {
            // Ne modifiez pas ce code. Placez le code de nettoyage dans Dispose(bool disposing) ci-dessus.
            Dispose(true);
            // Tells the runtime not to run a finalizer for this instance, because Dispose(true)
            // has already run.
            GC.SuppressFinalize(this);
        }

        #endregion


        /// <summary>
        /// This is the provider that the data methods below call. It comes from the constructor
        /// without a null check, so a null fails only when one of those methods runs.
        /// </summary>
        private IStockArticleProvider stockArticleProvider;
        private IBaseInfosProvider baseInfosProvider;
        private IProductProvider productProvider;
        private IPartProvider partProvider;
        private ICompanyProvider companyProvider;

        public StockArticleRepository(
            IStockArticleProvider stockArticleProvider,
            IBaseInfosProvider baseInfosProvider,
            IProductProvider productProvider,
            IPartProvider partProvider,
            ICompanyProvider companyProvider)
        {
            this.stockArticleProvider = stockArticleProvider;
            this.baseInfosProvider = baseInfosProvider;
            this.productProvider = productProvider;
            this.partProvider = partProvider;
            this.companyProvider = companyProvider;
        }

        #region Stock Articles 

        public IStockArticle CreateStockArticle(IStockArticle stockArticle)
        {
            return this.stockArticleProvider.CreateStockArticle(stockArticle);
        }

        public IStockArticle UpdateStockArticle(IStockArticle stockArticle)
        {
            return this.stockArticleProvider.UpdateStockArticle(stockArticle);
        }

        public int DeleteStockArticle(int stockArticleId)
        {
            return this.stockArticleProvider.DeleteStockArticle(stockArticleId);
        }

        /// <summary>
        /// Both managers go to the provider in a single call, and the two results come back
        /// together as one tuple from that same call. The repository does not split or order the
        /// work itself.
        /// </summary>
        public ValueTuple<IManagerResult, IManagerResult> ManageStockArticles(
            IStockArticleManager stockArticleManager,
            IStorageThresholdManager storageThresholdManager)
        {
            return this.stockArticleProvider.ManageStockArticles(stockArticleManager, storageThresholdManager);
        }

        /// <summary>
        /// Every lookup key is nullable and is forwarded as null when absent. withValuationUnit
        /// defaults to false, so callers that need the valuation unit must pass true.
        /// </summary>
        public IStockArticle GetStockArticle(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId, bool withValuationUnit = false)
        {
            return this.stockArticleProvider.GetStockArticle(profileId, materialId, treatmentId, paintingId, productId, partId, withValuationUnit);
        }

        /// <summary>
        /// This overload takes separate ids and flags. companyId defaults to -1, and
        /// profileCategory and functionalFamilyId may be null; all of them are forwarded as
        /// received.
        /// </summary>
        public List<IStockArticle> GetStockArticles(int profileId, int materialId, int treatmentId, int paintingId, int productId,
            bool withEquivalentProfile, bool onlyProfiles, bool onlyProducts, string profileCategory,
            int? functionalFamilyId, int companyId = -1)
        {
            return this.stockArticleProvider.GetStockArticles(profileId, materialId, treatmentId, paintingId, productId, withEquivalentProfile, onlyProfiles, onlyProducts, profileCategory, functionalFamilyId, companyId);
        }


        /// <summary>
        /// This overload takes a set of ids, so duplicate stock article ids collapse before the
        /// call.
        /// </summary>
        public List<IStockArticle> GetStockArticles(HashSet<int> stockArticleIds, bool withEqualityProfile)
        {
            return this.stockArticleProvider.GetStockArticles(stockArticleIds, withEqualityProfile);
        }

        /// <summary>
        /// length and width may be null and partWeight defaults to 0. The weight comes entirely
        /// from the provider; for example, quantity 2 is passed on as 2 and is not multiplied here.
        /// </summary>
        public double GetStockArticleWeight(double quantity, int? profileId, int? materialId, int? productId, int? partId, double? length, double? width, double partWeight = 0)
        {
            return this.stockArticleProvider.GetStockArticleWeight(quantity, profileId, materialId, productId, partId,
                length, width, partWeight);
        }

        /// <summary>
        /// Every parameter defaults to -1, so a caller can name only the key it has. For example,
        /// stockArticleId: 5 sends 5 together with -1 for the other six keys.
        /// </summary>
        public IStockArticle GetStockArticleValuationUnit(int stockArticleId = -1, int profileId = -1, int materialId = -1, int treatmentId = -1, int paintingId = -1, int productId = -1, int catalogPartId = -1)
        {

            return this.stockArticleProvider.GetStockArticleValuationUnit(stockArticleId, profileId, materialId, treatmentId, paintingId, productId, catalogPartId);
        }

        public StockArticleUsedTypes GetStockArticleIsUsed(int stockArticleId)
        {
            return this.stockArticleProvider.GetStockArticleIsUsed(stockArticleId);
        }


        #endregion

        public List<IStockArticle> GetProfileMaterialCombinationsForStock()
        {
            return this.stockArticleProvider.GetProfileMaterialCombinationsForStock();
        }

        /// <summary>
        /// Because the keys arrive as a set, each key string is sent once. The returned dictionary
        /// maps key strings to ints as the provider builds it.
        /// </summary>
        public Dictionary<string, int> CheckExistStockArticles(HashSet<string> stockArticleKeys)
        {
            return stockArticleProvider.CheckExistStockArticles(stockArticleKeys);
            
        }
    }
}
